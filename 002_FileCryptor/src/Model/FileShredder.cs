/*
 * Deletes one file through the static Shredder API and reports success by whether the file still
 * exists afterwards. DeleteSingleFile builds an instance and calls DeleteFile, which holds a
 * caller-supplied lock while it hands a one-item checklist and the delete method to the shredder.
 * It then blocks for up to one second on an AutoResetEvent. The FileDeleted or UpdProgress
 * callback signals that event when the checklist empties or progress turns negative.
 */
using System.Collections.Generic;
using System.Threading;
using AbLog.Commons.Interfaces;
using Shredder;
using static Shredder.Shredder;

namespace FileCryptor.Model
{
    internal class FileShredder
    {
        private readonly IAbLog _log;
        private readonly DeleteMethods _deleteMethod;
        private readonly string _singleFileToDelete;
        private readonly int _statesToBeDeletedCount;
        private int _filesCouner;
        private AutoResetEvent _are;

        private readonly object _syncLock = new object();
        private readonly object _syncLock2 = new object();
        private List<string> _filesDeletedChecklist = new List<string>();

        private FileShredder(IAbLog log, string path, object syncLock, DeleteMethods deleteMethod)
        {
            _log = log;
            _singleFileToDelete = path;
            // Replaces the field's own lock object, so deletions that share the caller's object
            // run one at a time around the static Shredder settings.
            _syncLock = syncLock;

            _deleteMethod = deleteMethod;
        }

        /// <summary>
        ///     delete single file via shredder
        /// </summary>
        internal static bool DeleteSingleFile(IAbLog log, string path, object syncLock, DeleteMethods deleteMethod)
        {
            var s = new FileShredder(log, path, syncLock, deleteMethod);
            s.DeleteFile();


            // Success depends only on the file being gone, not on StartShredder's result, so a
            // wait that timed out still counts if the file was removed.
            return !System.IO.File.Exists(path);
        }

        private void DeleteFile()
        {
            lock (_syncLock)
            {
                ClearList();

                // call via shredder
                _filesDeletedChecklist = new List<string> { _singleFileToDelete };
                Files = _filesDeletedChecklist;
                SetMethod(_deleteMethod, 0, 1, 1);

                // Created before StartShredder because the callbacks call Set on it, so they never
                // touch a null or earlier event.
                _are = new AutoResetEvent(false);
                var dele = StartShredder(FileDeleted, UpdProgress, false);
                // Waits at most 1000 ms, and if no callback signals, execution continues after the
                // timeout.
                _are.WaitOne(1000);

                if (!dele) _log?.Info($"StartShredder result was false for {_singleFileToDelete}");
            }
        }

        /// <summary>
        ///     progress of deletion
        /// </summary>
        private bool UpdProgress(int dwprogress)
        {
            try
            {
                // A negative progress value wakes the waiting DeleteFile early, just as completion
                // does.
                if (dwprogress < 0)
                {
                    _are.Set();
                    return false;
                }

                return true;
            }
            catch (System.Exception e)
            {
                // Exceptions are logged and turned into false, so they do not propagate out of the
                // callback.
                _log?.Error(e);
                return false;
            }
        }

        /// <summary>
        ///     called when the shredder has deleted a file
        /// </summary>
        private bool FileDeleted(string sfilepath)
        {
            try
            {
                var result = true;
                _log?.Debug($"Deleted via Shredder: {sfilepath}; Performing housekeeping...");
                // Example: the checklist holds only the one path, so removing it leaves Count at 0
                // below, which sets the event and returns false.
                if (_filesDeletedChecklist.Contains(sfilepath))
                    _filesDeletedChecklist.Remove(sfilepath);

                if (_filesDeletedChecklist.Count == 0)
                {
                    _are.Set();
                    result = false;
                }


                return result;
            }
            catch (System.Exception e)
            {
                _log?.Error(e);
                return false;
            }
        }
    }
}
