/*
 * Contract that takes raw document bytes and returns image bytes for a Capture region over given
 * pages.
 */
using System;
using System.Collections.Generic;
using Client.Readers.Portable.Models;

namespace Client.Readers.Portable.Interfaces
{
    public interface IDocumentRenderer : IDisposable
    {
        void Initialize(byte[] documentData);

        byte[] GetImage(Capture capture, IEnumerable<DocumentPage> pages);
    }
}
