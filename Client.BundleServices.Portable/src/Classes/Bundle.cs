/*
 * Reads files and metadata from a bundle source, decrypting streams with keys from a key provider
 * and deserializing attribute data into dictionaries. File contents and per-file property streams
 * are decrypted with a path-specific file key. The bundle-wide properties stream uses the
 * attributes key, while the information stream is deserialized without decryption. File titles and
 * sizes fall back to other values when the source offers no per-file properties or reading them
 * throws.
 */
using Client.BundleServices.Portable.Interfaces;
using Client.Core.Portable.Helpers;
using Client.Core.Portable.Models;
using System;
using System.IO;
using System.Threading.Tasks;
using Client.Security.Portable.Interfaces;
using Client.BundleServices.Portable.Enums;

namespace Client.BundleServices.Portable.Classes
{
	public class Bundle : IBundle, IBundleFileSource, IBundleStartFileNameSource, IBundleTitleSource,
		IBundleFileTitleSource, IBundleFileSizeSource, IDisposable
	{
		/// <summary>
		/// Setting Source to null after disposing makes a second Dispose call do nothing.
		/// </summary>
		public void Dispose()
		{
			if (Source != null)
			{
				Source.Dispose();
				Source = null;
			}
		}
		
		public Bundle(BundleRequest request, IBundleSource source,
			IKeyProvider keyProvider, IDecryptor decryptor, IAttributeSerializer attributeSerializer)
		{
			AttributeSerializer = attributeSerializer;
			Decryptor = decryptor;
			KeyProvider = keyProvider;
			Source = source;
			Request = request;
		}

		public BundleRequest Request { get; private set; }
		
		public IBundleSource Source { get; private set; }

		public IKeyProvider KeyProvider { get; private set; }
		
		public IDecryptor Decryptor { get; private set; }
		
		public IAttributeSerializer AttributeSerializer { get; private set; }
		
		/// <summary>
		/// The decrypted stream is returned to the caller and is not disposed here.
		/// </summary>
		public async Task<Stream> ReadFile(string path)
		{
			byte[] fileKey = KeyProvider.GetFileKey(path);
			Stream stream = await Source.ReadFile(path);
			return Decryptor.Decrypt(fileKey, stream);
		}

		/// <summary>
		/// Only the decrypted stream is in the using block; the cast throws if the "main_file"
		/// value is not a string.
		/// </summary>
		public async Task<string> GetStartFileName()
		{
			Stream stream = await GetAttributesStream(BundleAttributeDictionaryType.Properties);
			using (Stream decryptedStream = DecryptAttributesStream(stream))
			{
				var dictionary = await GetAttributesDictionary(decryptedStream);
				return (string)dictionary["main_file"];
			}
		}

		/// <summary>
		/// The information stream is passed to the serializer as read, with no decryption step.
		/// </summary>
		public async Task<string> GetTitle()
		{
			using (Stream stream = await GetAttributesStream(BundleAttributeDictionaryType.Information))
			{
				var dictionary = await GetAttributesDictionary(stream);
				return (string)dictionary["title"];
			}
		}

		/// <summary>
		/// Only the raw stream is wrapped in using; the decrypted stream is not disposed here.
		/// </summary>
		protected async Task<string> GetFileTitle(IBundleFilePropertiesSource filePropertiesSource, string filePath)
		{
			using (Stream stream = await filePropertiesSource.ReadFileProperties(filePath))
			{
				var decryptedStream = DecryptFileAttributesStream(stream, filePath);
				var dictionary = await GetAttributesDictionary(decryptedStream);
				return (string)dictionary["title"];
			}
		}

		protected async Task<int> GetFileSize(IBundleFilePropertiesSource filePropertiesSource, string filePath)
		{
			using (Stream stream = await filePropertiesSource.ReadFileProperties(filePath))
			{
				var decryptedStream = DecryptFileAttributesStream(stream, filePath);
				var dictionary = await GetAttributesDictionary(decryptedStream);
				// Convert.ToInt32 accepts numeric or numeric-string values and throws on values
				// outside the int range, which the public GetFileSize turns into -1.
				return Convert.ToInt32(dictionary["size"]);
			}
		}

		/// <summary>
		/// Tries the per-file title first and ignores any failure. Then the request's source type
		/// decides: Assert and Package return the content item title, Content tries the bundle
		/// title, and any other type returns the path. For example, a Content bundle whose
		/// information stream fails to read yields the path itself.
		/// </summary>
		public async Task<string> GetFileTitle(string path)
		{
			IBundleFilePropertiesSource filePropertiesSource = Source as IBundleFilePropertiesSource;
			if (filePropertiesSource != null)
			{
				try
				{
					return await GetFileTitle(filePropertiesSource, path);
				}
				catch
				{
				}
			}

			switch (Request.SourceType)
			{
				case Core.Portable.Enums.BundleSourceType.Content:
					break;
					
				case Core.Portable.Enums.BundleSourceType.Assert:
				case Core.Portable.Enums.BundleSourceType.Package:
					return Request.ContentItemTitle;

				default:
					return path;
			}

			try
			{
				return await GetTitle();
			}
			catch
			{
			}

			return path;
		}

		/// <summary>
		/// A result of -1 means the size is unknown, either because the source has no per-file
		/// properties or because reading them failed.
		/// </summary>
		public async Task<int> GetFileSize(string path)
		{
			IBundleFilePropertiesSource filePropertiesSource = Source as IBundleFilePropertiesSource;
			if (filePropertiesSource != null)
			{
				try
				{
					return await GetFileSize(filePropertiesSource, path);
				}
				catch (Exception)
				{
				}
			}

			return -1;
		}

		protected async Task<Stream> GetAttributesStream(BundleAttributeDictionaryType type)
		{
			switch (type)
			{
				case BundleAttributeDictionaryType.Properties:
					return await Source.ReadProperties();

				case BundleAttributeDictionaryType.Information:
					return await Source.ReadInfo();

				default:
					// Reached only for values outside the two handled enum members, such as an
					// integer cast to the enum.
					throw new ArgumentException("Invalid type.", "type");
			}
		}

		protected Stream DecryptAttributesStream(Stream stream)
		{
			byte[] key = KeyProvider.GetAttributesKey();
			return Decryptor.Decrypt(key, stream);
		}

		protected Stream DecryptFileAttributesStream(Stream stream, string filePath)
		{
			byte[] key = KeyProvider.GetFileKey(filePath);
			return Decryptor.Decrypt(key, stream);
		}

		/// <summary>
		/// The whole stream is copied into memory before deserializing; nothing is awaited, so the
		/// method runs synchronously.
		/// </summary>
		protected async Task<IAttributeDictionary> GetAttributesDictionary(Stream stream)
		{
			byte[] data;

			// Read dictionary data.

			data = StreamConverter.ToMemoryBytes(stream);

			// Create the dictionary wrapper.
			return AttributeSerializer.Deserialize(data);
		}
	}
}
