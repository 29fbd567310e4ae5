using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Cirrious.CrossCore.Droid;
using Client.Security.Portable.Exceptions;
using Client.Security.Portable.Interfaces;
using Newtonsoft.Json;

namespace Client.Security.Android.Classes.SoftwareKey
{
    /// <summary>
    /// The software licence key of this device. Its data, which the licence server gives when it activates
    /// the key for this device, is a script run in a web view: its readMasterKey(hwid, license, signature)
    /// (strings; the last two base64) gives the bundle's master key (base64), or null when the licence or
    /// the signature is not for this key and device.
    /// </summary>
    public class SoftwareKeyService : ISoftwareKeyService
    {
        private readonly ISoftwareKeyJsEvaluator _evaluator;

        /// <param name="environment">Asked for so that the service is initialized for this device first.</param>
        public SoftwareKeyService(ISoftwareKeyServiceEnvironment environment, IMvxAndroidGlobals globals)
        {
            _evaluator = new SoftwareKeyJsEvaluator(globals.ApplicationContext);
        }

        public static string HardwareId { get; private set; }

        public static void Initialize(string hwid)
        {
            HardwareId = hwid;
        }

        public void LoadKey(byte[] key)
        {
            Evaluate(Encoding.UTF8.GetString(key));
        }

        public Task<byte[]> ReadMasterKey(byte[] licenseData, byte[] signatureData)
        {
            return Task.Run(() =>
            {
                var script = string.Format("readMasterKey({0}, {1}, {2})", JsonConvert.SerializeObject(HardwareId),
                    JsonConvert.SerializeObject(licenseData), JsonConvert.SerializeObject(signatureData));
                var masterKey = JsonConvert.DeserializeObject<string>(Evaluate(script));
                if (masterKey == null)
                {
                    throw new InvalidLicenseException();
                }
                return Convert.FromBase64String(masterKey);
            });
        }

        private string Evaluate(string jsCode)
        {
            using (var evaluated = new AutoResetEvent(false))
            {
                _evaluator.Evaluate(jsCode, evaluated);
                evaluated.WaitOne();
                return _evaluator.Result;
            }
        }

        public void Dispose()
        {
            _evaluator.Dispose();
        }
    }
}
