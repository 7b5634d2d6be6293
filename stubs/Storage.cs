// Replacement for Microsoft.Xna.Framework.Storage, which MonoGame lacks.
// A storage device is this machine's disk: a container is a folder named after it under the
// user's local application data ($XDG_DATA_HOME, else ~/.local/share). There is no selector
// to show, so each Begin call completes at once and calls its callback before it returns.
using System;
using System.IO;
using System.Threading;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageDevice
    {
        // The disk of this machine does not come and go.
        public bool IsConnected
        {
            get { return true; }
        }

        public static IAsyncResult BeginShowSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            return Complete(new StorageDevice(), callback, state);
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return (StorageDevice)((CompletedResult)result).Value;
        }

        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            return Complete(displayName, callback, state);
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            string path = Path.Combine(Root(), (string)((CompletedResult)result).Value);
            Directory.CreateDirectory(path);
            return new StorageContainer(path);
        }

        static string Root()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                                             Environment.SpecialFolderOption.DoNotVerify);
        }

        static IAsyncResult Complete(object value, AsyncCallback callback, object state)
        {
            CompletedResult result = new CompletedResult(value, state);
            if (callback != null)
                callback(result);
            return result;
        }

        sealed class CompletedResult : IAsyncResult
        {
            public readonly object Value;
            readonly ManualResetEvent handle = new ManualResetEvent(true);

            public CompletedResult(object value, object state)
            {
                Value = value;
                AsyncState = state;
            }

            public object AsyncState { get; }
            public WaitHandle AsyncWaitHandle { get { return handle; } }
            public bool CompletedSynchronously { get { return true; } }
            public bool IsCompleted { get { return true; } }
        }
    }

    public sealed class StorageContainer : IDisposable
    {
        readonly string folder;

        internal StorageContainer(string folder)
        {
            this.folder = folder;
        }

        public bool FileExists(string file)
        {
            return File.Exists(Path.Combine(folder, file));
        }

        public void DeleteFile(string file)
        {
            File.Delete(Path.Combine(folder, file));
        }

        public Stream CreateFile(string file)
        {
            return File.Create(Path.Combine(folder, file));
        }

        public Stream OpenFile(string file, FileMode mode)
        {
            return File.Open(Path.Combine(folder, file), mode);
        }

        /// <summary>
        /// Does nothing here, unlike XNA, where disposing a container is what commits its changes;
        /// here the streams from CreateFile and OpenFile write straight to the folder on disk.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
