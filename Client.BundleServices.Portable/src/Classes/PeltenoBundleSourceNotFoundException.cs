/*
 * Exception for a missing Pelteno bundle source. It carries the PeltenoBundleSourceNotFound error
 * code and puts a localized file-not-found message, built from the given path, into Additional.
 */
using System;
using Portable.Core.Exceptions;
using Portable.Localization;

namespace Client.BundleServices.Portable.Classes
{
    public class PeltenoBundleSourceNotFoundException : BaseException
    {
        public PeltenoBundleSourceNotFoundException(string bundleSourcePath)
            : base(ErrorCodes.PeltenoBundleSourceNotFound)
        {
            Additional = String.Format(AppStrings.FileNotFoundTemplate, bundleSourcePath);
        }
    }
}
