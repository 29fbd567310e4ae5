/*
 * Exercises the device-side storage and security pieces against a shared server fixture: the
 * cache's lookups and lease renaming, the series of failures a bundle open passes through on its
 * way to the native library, the cryptor and key-provider factories, and the software-key
 * service's refusal of licences. Tests that need the cache or resolved services build them from
 * AppServices inside using blocks, and the first two tests add the seeded collection with
 * WithCollection.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Client.BundleServices.Portable.Classes;
using Client.BundleServices.Portable.Helpers;
using Client.BundleServices.Portable.Interfaces;
using Client.Core.Portable.Exceptions.NotFound;
using Client.Core.Portable.Interfaces;
using Client.Security.Android.Classes;
using Client.Security.Android.Classes.KeyProviders;
using Client.Security.Portable.Classes;
using Client.Security.Portable.Exceptions;
using Client.Security.Portable.Interfaces;
using Client.Tests.Support;
using Portable.Core.Exceptions;
using Xunit;

namespace Client.Tests.DeviceCore
{
    /// <summary>
    /// xUnit creates one ServerFixture and passes the same instance to every test of this class.
    /// </summary>
    public class DeviceCoreRuleTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;

        public DeviceCoreRuleTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void CacheFindsNothingAsNullAndMovesALeaseWithItsBundle()
        {
            // The assertions below rely on seed data in which subscription s1 has lease l1 and
            // content item c1, while s9, c9 and l9 do not exist.
            using (var app = new AppServices(_server).WithCollection())
            using (var cache = app.Cache())
            {
                // A lookup that finds nothing returns null rather than throwing.
                Assert.Null(cache.GetSubscription("s9"));
                Assert.Null(cache.GetContentItem("c9"));
                Assert.Null(cache.GetLease("s1", "l9"));
                Assert.Null(cache.GetBundle("s1", "l1", "c1"));
                // SetBundleDeviceSN also returns null while no bundle has been saved for c1.
                Assert.Null(cache.SetBundleDeviceSN("s1", "l1", "c1", "SFW_K1"));

                // a lease with no bundle moves as well
                cache.ChangeLeaseId("s1", "l1", "l4");
                // Moving the lease back restores l1, so the following steps act on the original
                // id.
                cache.ChangeLeaseId("s1", "l4", "l1");
                // The licence and the bundle are both attached to l1 before the rename, so the
                // next rename can be seen to carry them along.
                cache.AttachLicense("s1", "l1", new byte[] { 3 });
                cache.SaveBundle("s1", "l1", "c1", new Version(1, 1), new byte[] { 9 }, "b2", "b2", "http://x/b2", "bundles/l1.pelteno", "c1b2", "SFW_K1");
                cache.ChangeLeaseId("s1", "l1", "l5");

                // After the rename the old id no longer resolves, and the licence bytes and bundle
                // b2 are found under l5.
                Assert.Null(cache.GetLease("s1", "l1"));
                Assert.Equal(new byte[] { 3 }, cache.GetLease("s1", "l5").License);
                Assert.Equal("b2", cache.GetBundle("s1", "l5", "c1").BundleId);
                // DetachLicense clears the licence but keeps the lease row itself.
                cache.DetachLicense("s1", "l5");
                Assert.Null(cache.GetLease("s1", "l5").License);
            }
        }

        [Fact]
        public async Task ADownloadedBundleOpensOnlyWithItsRowsAndTheNativeLibrary()
        {
            using (var app = new AppServices(_server).WithCollection())
            {
                var converter = Mvx.Resolve<IBundleRequestConverter>();
                // open builds a request for a content item: its service bundle URI plus a file
                // path, converted and handed to the standalone bundle manager.
                Func<string, Task<IBundle>> open = id => Mvx.Resolve<IStandaloneBundleManager>().Open(converter.Convert(BundleUriHelper.BundleUriForService(id) + "/index.html"));

                // An unknown item fails on the content-item lookup, while c1 is known but fails
                // the lease lookup until a bundle is saved for it.
                await Assert.ThrowsAsync<CachedContentItemNotFoundException>(() => open("c9"));
                await Assert.ThrowsAsync<CachedLeaseNotFoundException>(() => open("c1"));

                using (var cache = app.Cache())
                {
                    cache.SaveBundle("s1", "l1", "c1", new Version(1, 1), new byte[] { 9 }, "b2", "b2", "http://x/b2", "bundles/l1.pelteno", "c1b2", "SFW_K1");
                }
                // With the bundle row saved but no file at its relative path, the failure moves on
                // to the bundle source.
                await Assert.ThrowsAsync<PeltenoBundleSourceNotFoundException>(() => open("c1"));

                // Any file at the mapped path gets past the source check, so the next failure
                // comes from loading the native library, reported as a BaseException coded
                // DLL_NOT_FOUND.
                File.WriteAllText(Mvx.Resolve<IStandaloneAppEnvironment>().MapPath("bundles/l1.pelteno"), "PELTENO");
                var noLibrary = await Assert.ThrowsAsync<BaseException>(() => open("c1"));
                Assert.Equal("DLL_NOT_FOUND", noLibrary.Code);
            }
        }

        [Fact]
        public void CryptorsAndKeyProvidersServeTheRequestedTypes()
        {
            var cryptors = new CryptorFactory();
            Assert.IsType<IdenticalCryptor>(cryptors.Create("NULL", 4096));
            // Names the factories don't serve throw NotSupportedException rather than returning
            // null.
            Assert.Throws<NotSupportedException>(() => cryptors.Create("DES", 4096));
            var keys = new KeyProviderFactory();
            Assert.IsType<NullKeyProvider>(keys.Create("NULL"));
            Assert.Throws<NotSupportedException>(() => keys.Create("grd_v1"));

            // The software provider derives a 16-byte key from the master key, a different one for
            // each file path and different again from the attributes key.
            var software = keys.Create("SOFTWARE");
            software.MasterKey = new byte[] { 1, 2, 3 };
            var fileKey = software.GetFileKey("/index.html");
            Assert.Equal(16, fileKey.Length);
            Assert.NotEqual(fileKey, software.GetFileKey("/other.html"));
            Assert.NotEqual(fileKey, software.GetAttributesKey());

            var aes = cryptors.Create("aes", 4096);
            // The 10 bytes of text come back as 16 encrypted bytes, one AES block.
            var sealedText = aes.Encrypt(fileKey, new MemoryStream(Encoding.UTF8.GetBytes("<p>one</p>")));
            Assert.Equal(16, sealedText.Length);
            var plain = aes.Decrypt(fileKey, sealedText);
            // The decrypted stream is cut to the original 10 bytes before reading, so no padding
            // bytes reach the comparison.
            plain.SetLength(10);
            Assert.Equal("<p>one</p>", new StreamReader(plain).ReadToEnd());

            // Asking for a demo key without a signature fails with NoBundleSignatureAttached.
            Assert.Throws<NoBundleSignatureAttached>(() => new DemoMasterKeyProvider().GetDemoKey(null));
        }

        [Fact]
        public async Task SoftwareKeyThatGivesNoMasterKeyRefusesTheLicence()
        {
            using (var app = new AppServices(_server))
            {
                // A script that defines no readMasterKey function is refused as an invalid
                // licence.
                using (var service = Mvx.Resolve<ISoftwareKeyServiceFactory>().Create(Encoding.UTF8.GetBytes("var loaded = true;")))
                {
                    await Assert.ThrowsAsync<InvalidLicenseException>(() => service.ReadMasterKey(new byte[] { 1 }, new byte[] { 2 }));
                }
                // A readMasterKey that runs but returns null is refused in the same way as a
                // missing function.
                using (var service = Mvx.Resolve<ISoftwareKeyServiceFactory>().Create(Encoding.UTF8.GetBytes("function readMasterKey(hwid, license, signature) { return null; }")))
                {
                    await Assert.ThrowsAsync<InvalidLicenseException>(() => service.ReadMasterKey(new byte[] { 1 }, new byte[] { 2 }));
                }
            }
        }
    }
}
