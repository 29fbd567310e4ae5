/*
 * Creates software-key services: each call builds a new service through the MvvmCross IoC
 * container and loads the given key into it before returning it.
 */
using System.Security.Cryptography;
using Android.Webkit;
using Client.Security.Portable.Helpers;
using Cirrious.CrossCore;
using Client.Security.Portable.Interfaces;
using Cirrious.CrossCore.Droid.Platform;
using Org.Json;

namespace Client.Security.Android.Classes.SoftwareKey
{
    public class SoftwareKeyServiceFactory : ISoftwareKeyServiceFactory
    {
        public ISoftwareKeyService Create(byte[] key)
        {
            var service = Mvx.IocConstruct<SoftwareKeyService>();
            service.LoadKey(key);
            return service;
        }
    }
}
