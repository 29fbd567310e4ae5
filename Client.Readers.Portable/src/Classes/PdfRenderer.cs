/*
 * Document renderer that stores a native context handle passed in by the caller. Dispose only
 * resets that stored handle to IntPtr.Zero.
 */
using System;
using System.Collections.Generic;
using Client.Readers.Portable.Interfaces;
using Client.Readers.Portable.Models;

namespace Client.Readers.Portable.Classes
{
    public class PdfRenderer : IDocumentRenderer
    {
        public PdfRenderer(IntPtr context)
        {
            Context = context;
        }

        public IntPtr Context { get; private set; }

        public void Initialize(byte[] documentData)
        {
        }

        public byte[] GetImage(Capture capture, IEnumerable<DocumentPage> pages)
        {
            // Returns a zero-length array, not null, whatever capture and pages are passed.
            return new byte[0];
        }

        public void Dispose()
        {
            Context = IntPtr.Zero;
        }
    }
}
