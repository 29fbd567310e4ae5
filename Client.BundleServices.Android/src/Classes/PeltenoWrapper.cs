/*
 * Declares the P/Invoke surface of the native bundle library in libbundleslibraryjni.so, together
 * with the enums whose numeric values are passed across it. BundleOpen turns a path into an nint
 * bundle handle that the bundle and file calls take, and BundleClose releases it. Files inside a
 * bundle are addressed by an int idx. Encrypted reads, writes and file attributes take a separate
 * crypto context handle, which BundleCreateCryptoContext makes and BundleDestroyCryptoContext
 * frees. Paths and keys cross as byte arrays, so callers do any string encoding themselves.
 */
using System.Runtime.InteropServices;

namespace Client.BundleServices.Android.Classes
{
	public class PeltenoWrapper
    {
        /// <summary>
        /// Numbered from 1, so Private is 1, Public 2 and System 3; no member is zero, so
        /// default(BundleAttribute) matches none of them.
        /// </summary>
        public enum BundleAttribute
        {
            BundleExtraPrivate = 1,
            BundleExtraPublic,
            BundleExtraSystem
        };

        // Open flag:
        public enum BundleOpenMode
        {
            // Open for read access.
            BmodeRead = (1), 
            // Open for write access.
            BmodeWrite = (BmodeRead * 2), 
            // Open for read and write access.
            BmodeReadwrite = (BmodeRead | BmodeWrite), 
            // Open bundle, even if it is locked by slave.
            BmodeOpenAlways = (BmodeWrite * 2)
        };

        // File seek mode:
        public enum BundleFileOrigin
        {
            // Seek from beginning of file.
            BundleFileOrigSet, 
            // Seek from current postion.
            BundleFileOrigCur, 
            // Seek from end of file.
            BundleFileOrigEnd
        };

        /// <summary>
        /// Every DllImport below names this library, so renaming it here redirects all of them.
        /// </summary>
        public const string DllName = "libbundleslibraryjni.so";
        public const CallingConvention DllCallingConvention = CallingConvention.StdCall;

        
        /// <summary>
        /// mode is a plain int, so BundleOpenMode values must be cast; they are bit flags 1, 2, 3
        /// and 4, so for example BmodeRead | BmodeOpenAlways gives 5.
        /// </summary>
        [DllImport(DllName, EntryPoint = "BundleOpen", CallingConvention = CallingConvention.StdCall)]
        public static extern nint BundleOpen([In] byte[] filename, [In] int mode);

        [DllImport(DllName, EntryPoint = "BundleClose", CallingConvention = CallingConvention.StdCall)]
        public static extern void BundleClose([In] nint bundle);

        /// <summary>
        /// keyLen travels separately from pathKey; the marshaller does not derive it from the
        /// array.
        /// </summary>
        [DllImport(DllName, EntryPoint = "BundleInitialize", CallingConvention = CallingConvention.StdCall)]
        public static extern int BundleInitialize(nint bundle, [In] byte[] pathKey, int keyLen);

        /// <summary>
        /// dst is marshalled in and out and dstLen is passed by ref, so the native side can fill
        /// dst from dstOffset onward and write a length back into the caller's variable.
        /// </summary>
        [DllImport(DllName, EntryPoint = "BundleAttributeGet", CallingConvention = CallingConvention.StdCall)]
        public static extern long BundleAttributeGet(nint bundle, BundleAttribute type, [In][Out] byte[] dst,
                                                     [In] long dstOffset, [In] [Out] ref long dstLen);

        [DllImport(DllName, EntryPoint = "BundleAttributeSet", CallingConvention = CallingConvention.StdCall)]
        public static extern long BundleAttributeSet(nint bundle, BundleAttribute type, [In] byte[] src,
                                                     [In] long srcOffset, [In] long srcLen);

        /// <summary>
        /// Works like BundleAttributeGet for the file at idx, with cryptoCtx as the extra argument.
        /// </summary>
        [DllImport(DllName, EntryPoint = "BundleFileAttributeGet", CallingConvention = CallingConvention.StdCall)]
        public static extern long BundleFileAttributeGet(nint bundle, int idx, [In][Out] byte[] dst,
                                                         [In] long dstOffset, [In][Out] ref long dstLen, nint cryptoCtx);

        [DllImport(DllName, EntryPoint = "BundleFileAttributeSet", CallingConvention = CallingConvention.StdCall)]
        public static extern long BundleFileAttributeSet(nint bundle, int idx, [In] byte[] src, [In] long srcOffset,
                                                         [In] long srcLen, nint cryptoCtx);

        /// <summary>
        /// The native side fills the caller's filename array in place, and len passes its capacity.
        /// </summary>
        [DllImport(DllName, EntryPoint = "BundleFileName", CallingConvention = CallingConvention.StdCall)]
        public static extern int BundleFileName(nint bundle, int idx, [In][Out] byte[] filename, int len);

        /// <summary>
        /// key is a raw pointer, not an array, so the caller must supply unmanaged or pinned memory
        /// that stays valid for the call.
        /// </summary>
        [DllImport(DllName, EntryPoint = "BundleCreateCryptoContext", CallingConvention = CallingConvention.StdCall)]
        public static extern nint BundleCreateCryptoContext(nint key, int keyLen);

        [DllImport(DllName, EntryPoint = "BundleDestroyCryptoContext", CallingConvention = CallingConvention.StdCall)]
        public static extern void BundleDestroyCryptoContext(nint cryptoCtx);

        /// <summary>
        /// openAlways is an int rather than a BundleOpenMode value; because filename is [In][Out],
        /// changes the native side makes to the array come back to the caller.
        /// </summary>
        [DllImport(DllName, EntryPoint = "BundleFileOpen", CallingConvention = CallingConvention.StdCall)]
        public static extern int BundleFileOpen(nint bundle, [In][Out] byte[] filename, int openAlways);

        [DllImport(DllName, EntryPoint = "BundleFileClose", CallingConvention = CallingConvention.StdCall)]
        public static extern int BundleFileClose(nint bundle, int idx);

        /// <summary>
        /// origin crosses as its enum value: 0 for start, 1 for current position and 2 for end.
        /// </summary>
        [DllImport(DllName, EntryPoint = "BundleFileSeek", CallingConvention = CallingConvention.StdCall)]
        public static extern long BundleFileSeek(nint bundle, int idx, long offset, BundleFileOrigin origin);

        [DllImport(DllName, EntryPoint = "BundleFileLength", CallingConvention = CallingConvention.StdCall)]
        public static extern long BundleFileLength(nint bundle, int idx);

        [DllImport(DllName, EntryPoint = "BundleFileRead", CallingConvention = CallingConvention.StdCall)]
        public static extern long BundleFileRead(nint bundle, int idx, [In][Out] byte[] dst, [In] long dstOffset,
                                                 [In][Out] ref long dstLen, nint cryptoCtx);

        [DllImport(DllName, EntryPoint = "BundleFileWrite", CallingConvention = CallingConvention.StdCall)]
        public static extern long BundleFileWrite(nint bundle, int idx, [In] byte[] src, [In] long srcOffset,
                                                  [In] long srcLen, nint cryptoCtx);

        [DllImport(DllName, EntryPoint = "BundleFileDelete", CallingConvention = CallingConvention.StdCall)]
        public static extern void BundleFileDelete(nint bundle, int idx);

        /// <summary>
        /// Takes two paths and no bundle handle, so it works on files by name.
        /// </summary>
        [DllImport(DllName, EntryPoint = "Defragmentation", CallingConvention = CallingConvention.StdCall)]
        public static extern void Defragmentation([In] byte[] fileSrc, [In] byte[] fileTmp);
    }
}
