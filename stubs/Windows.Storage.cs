// Stand-in for the Windows Runtime's Windows.Storage: the app's local folder (a real folder; capacity
// and free space from the drive it is on), the removable devices (the folders a host puts there, e.g.
// an SD card), and the in-memory streams and buffers the report attachment is written through.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Windows.Storage.FileProperties;
using Windows.Storage.Streams;

namespace Windows.Storage
{
    public interface IStorageItem
    {
        string Path { get; }
        Task<BasicProperties> GetBasicPropertiesAsync();
    }

    public sealed class StorageFolder : IStorageItem
    {
        /// <summary>
        /// Any path, even null, is taken here without a check. The Windows Runtime StorageFolder
        /// has no public constructor and gives out folders only through its async calls.
        /// </summary>
        public StorageFolder(string path)
        {
            Path = path;
        }

        public string Path { get; }

        /// <summary>The folders in this folder that the host shows the app (KnownFolders.RemovableDevices: the SD cards).</summary>
        public List<StorageFolder> Folders { get; } = new List<StorageFolder>();

        public Task<IReadOnlyList<StorageFolder>> GetFoldersAsync()
        {
            return Task.FromResult<IReadOnlyList<StorageFolder>>(Folders.ToArray());
        }

        public Task<BasicProperties> GetBasicPropertiesAsync()
        {
            return Task.FromResult(new BasicProperties(this));
        }
    }

    public sealed class ApplicationData
    {
        public static ApplicationData Current { get; } = new ApplicationData();

        public StorageFolder LocalFolder { get; } =
            new StorageFolder(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "AIDA64", "LocalState")).FullName);
    }

    public static class KnownFolders
    {
        public static StorageFolder RemovableDevices { get; } = new StorageFolder(null);
    }
}

namespace Windows.Storage.FileProperties
{
    public sealed class BasicProperties
    {
        private readonly IStorageItem item;

        internal BasicProperties(IStorageItem item)
        {
            this.item = item;
        }

        public Task<IDictionary<string, object>> RetrievePropertiesAsync(IEnumerable<string> propertiesToRetrieve)
        {
            // Only System.Capacity and System.FreeSpace are answered, both for the whole drive
            // under the path. Any other name is left out of the result, where the Windows Runtime
            // reads many more properties.
            var drive = new DriveInfo(item.Path);
            IDictionary<string, object> result = new Dictionary<string, object>();
            foreach (string name in propertiesToRetrieve)
            {
                if (name == "System.Capacity") result[name] = (ulong)drive.TotalSize;
                if (name == "System.FreeSpace") result[name] = (ulong)drive.AvailableFreeSpace;
            }
            return Task.FromResult(result);
        }
    }
}

namespace Windows.Storage.Streams
{
    public interface IBuffer
    {
        uint Length { get; }
    }

    internal sealed class ByteBuffer : IBuffer
    {
        public ByteBuffer(byte[] bytes)
        {
            Bytes = bytes;
        }

        public byte[] Bytes { get; }

        public uint Length
        {
            get { return (uint)Bytes.Length; }
        }
    }

    public interface IRandomAccessStream
    {
        ulong Size { get; }
    }

    public interface IRandomAccessStreamReference
    {
        Task<IRandomAccessStream> OpenReadAsync();
    }

    public sealed class InMemoryRandomAccessStream : IRandomAccessStream
    {
        private readonly MemoryStream bytes = new MemoryStream();

        public ulong Size
        {
            get { return (ulong)bytes.Length; }
        }

        public Task<uint> WriteAsync(IBuffer buffer)
        {
            // Only a buffer from ConvertStringToBinary works here, because any other IBuffer fails
            // this cast. The Windows Runtime stream takes any buffer.
            byte[] data = ((ByteBuffer)buffer).Bytes;
            bytes.Write(data, 0, data.Length);
            return Task.FromResult((uint)data.Length);
        }

        /// <summary>The bytes the stream holds.</summary>
        public byte[] ToArray()
        {
            return bytes.ToArray();
        }
    }

    public sealed class RandomAccessStreamReference : IRandomAccessStreamReference
    {
        private readonly IRandomAccessStream stream;

        private RandomAccessStreamReference(IRandomAccessStream stream)
        {
            this.stream = stream;
        }

        public static RandomAccessStreamReference CreateFromStream(IRandomAccessStream stream)
        {
            return new RandomAccessStreamReference(stream);
        }

        public Task<IRandomAccessStream> OpenReadAsync()
        {
            return Task.FromResult(stream);
        }
    }
}

namespace Windows.Security.Cryptography
{
    public enum BinaryStringEncoding { Utf8 = 0, Utf16LE = 1, Utf16BE = 2 }

    public static class CryptographicBuffer
    {
        public static IBuffer ConvertStringToBinary(string value, BinaryStringEncoding encoding)
        {
            Encoding coder = encoding == BinaryStringEncoding.Utf8 ? new UTF8Encoding(false)
                : encoding == BinaryStringEncoding.Utf16LE ? (Encoding)new UnicodeEncoding(false, false) : new UnicodeEncoding(true, false);
            return new ByteBuffer(coder.GetBytes(value));
        }
    }
}
