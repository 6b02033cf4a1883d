/*
 * Packs a file or folder into a password-protected ZIP archive named with a .filecryptor suffix,
 * or unpacks such an archive, and reports progress and completion through events. Encrypt and
 * Extract stay on the caller's thread only long enough to raise ProgressArchiveChanged and zero
 * the counters. They then hand the work to Task.Run, and a continuation raises WorkCompleted with
 * the first inner exception, or null. The DotNetZip progress callbacks turn library events into
 * entry counts and per-entry percentages, and they also poll the shared cancel flag. After a run
 * without Cancel, the input is deleted: the original file or folder after packing, and the archive
 * after unpacking.
 */
using System;
using System.IO;
using System.Threading.Tasks;

using Ionic.Zip;
using Ionic.Zlib;

using FileCryptor.Model.Events;

namespace FileCryptor.Model {
	public class EncrypterModel {
		/// <summary>
		/// Set by Cancel and read in two places: by both progress handlers to stop the library, and
		/// after Save or ExtractAll to decide whether the input is deleted.
		/// </summary>
		private bool _wasCanceled;
		/// <summary>
		/// Encrypt sets this to false before it starts, and only the extraction continuation sets
		/// it to true, just before WorkCompleted fires, so handlers can tell which operation
		/// finished.
		/// </summary>
		public bool WasExtracting { get; private set; }
		public bool IsNotParallelDeflateThreshold { get; set; } = false;

		/// <summary>
		/// During a run these fire on the worker thread; ResetCounters also raises the four integer
		/// events with 0 on the caller's thread.
		/// </summary>
		public event EventHandler<EncrypterIntEventArgs> ProgressChanged;
		public event EventHandler<EncrypterIntEventArgs> ProgressMaxChanged;
		public event EventHandler<EncrypterIntEventArgs> ProgressFileChanged;
		public event EventHandler<EncrypterIntEventArgs> ProgressMaxFileChanged;
		public event EventHandler<EncrypterStringEventArgs> ProgressFilenameChanged;
		public event EventHandler<EncrypterStringEventArgs> ProgressArchiveChanged;
		public event EventHandler<EncrypterErrorEventArgs> WorkCompleted;

		/// <summary>
		/// Only raises the flag: the library stops at its next progress callback, and the input is
		/// then kept rather than deleted.
		/// </summary>
		public void Cancel() {
			_wasCanceled = true;
		}

		public void Encrypt(string path, string password) {
			ProgressArchiveChanged?.Invoke(this, new EncrypterStringEventArgs(path));
			ResetCounters();
			WasExtracting = false;

			// Task.Run returns at once. ContinueWith runs whether the task faulted or not, and
			// Task.Exception is an AggregateException whose InnerException is the first error, or
			// null on success.
			Task.Run(() => {
				// The output is the input path plus .filecryptor, e.g. C:\docs\report.pdf becomes
				// C:\docs\report.pdf.filecryptor.
				Encryption(path + ".filecryptor", path, password);
			}).ContinueWith((t) => {
				WorkCompleted?.Invoke(this, new EncrypterErrorEventArgs(t?.Exception?.InnerException));
			});
		}

		/// <summary>
		/// Throws FileNotFoundException when the source is neither a file nor a folder, and that
		/// error reaches listeners through WorkCompleted.
		/// </summary>
		private void Encryption(string destination, string source, string password) {
			if(File.Exists(source) || Directory.Exists(source)) {
				using(ZipFile zip = new ZipFile()) {
					// Entry names are always written as UTF-8, entries are encrypted with WinZip
					// AES-256 using the given password, and Zip64 is used only when sizes need it.
					zip.AlternateEncodingUsage = ZipOption.Always;
					zip.AlternateEncoding = System.Text.Encoding.UTF8;
					zip.Password = password;
					zip.Encryption = EncryptionAlgorithm.WinZipAes256;
					zip.CompressionLevel = CompressionLevel.Default;
					zip.SaveProgress += OnEncryptProgress;
					zip.UseZip64WhenSaving = Zip64Option.AsNecessary;
					zip.Comment = "This .filecryptor was created at " + DateTime.Now.ToString("G");

					// A single file is added with "\" as its directory inside the archive; a
					// folder is added recursively through AddDirectory.
					if(File.Exists(source)) {
						zip.AddFile(source, "\\");
					} else {
						zip.AddDirectory(source);
					}

					// An existing archive is never overwritten; a numbered name is chosen instead,
					// starting at 2.
					if(File.Exists(destination)) {
						destination = GetNewEncryptDestination(destination, 2);
					}

					zip.Save(destination);
				}

				// Deletion runs only after the using block has closed the archive, and only if
				// Cancel was not called, so a canceled Save leaves the source in place.
				if(!_wasCanceled) {
					DeleteSource(source);
				}
			} else {
				throw new FileNotFoundException(App.GetResource("FileCryptor.FileNotFoundException"), source);
			}
		}

		private void OnEncryptProgress(object sender, SaveProgressEventArgs e) {
			if(_wasCanceled) {
				e.Cancel = true;
			}

			// Before each entry, reports its name, the entry total and the 1-based number of the
			// entry about to be written, e.g. EntriesSaved 0 of 5 reports 1 of 5.
			if(e.EventType == ZipProgressEventType.Saving_BeforeWriteEntry) {
				ProgressFilenameChanged?.Invoke(this, new EncrypterStringEventArgs(e.CurrentEntry.FileName));
				ProgressMaxChanged?.Invoke(this, new EncrypterIntEventArgs(e.EntriesTotal));
				ProgressChanged?.Invoke(this, new EncrypterIntEventArgs(e.EntriesSaved + 1));
			} else if(e.EventType == ZipProgressEventType.Saving_EntryBytesRead) {
				ProgressMaxFileChanged?.Invoke(this, new EncrypterIntEventArgs(100));
				// Per-entry percentage: 512 of 2048 bytes gives 512*100/2048 = 25. Multiplying
				// before dividing keeps the integer result from collapsing to 0.
				ProgressFileChanged?.Invoke(this, new EncrypterIntEventArgs((int) (e.BytesTransferred * 100 / e.TotalBytesToTransfer)));
			}
		}

		public void Extract(string path, string password, bool isParallelDeflateThreshold = false) {
			IsNotParallelDeflateThreshold = isParallelDeflateThreshold;
			ProgressArchiveChanged?.Invoke(this, new EncrypterStringEventArgs(path));
			ResetCounters();

			// The destination is the archive's folder plus its name without the last extension. If
			// that name still has an extension, the parent folder is used instead:
			// C:\a\notes.txt.filecryptor gives C:\a\notes.txt, trimmed to C:\a, while
			// C:\a\photos.filecryptor gives C:\a\photos.
			string destinationPath = Path.GetDirectoryName(path) + "\\" + Path.GetFileNameWithoutExtension(path);
			if(Path.HasExtension(destinationPath)) {
				destinationPath = Path.GetDirectoryName(destinationPath);
			}

			Task.Run(() => {
				Extraction(destinationPath, path, password);
			}).ContinueWith((t) => {
				WasExtracting = true;
				WorkCompleted?.Invoke(this, new EncrypterErrorEventArgs(t?.Exception?.InnerException));
			});
		}

		/// <summary>
		/// Extract passes neither optional argument, so deleteEncryptedFile is true here.
		/// </summary>
		private void Extraction(string destination, string source, string password, string filter = null, bool deleteEncryptedFile = true) {
			ReadOptions readOptions = new ReadOptions();
			// UTF-8 is used to decode entry names while reading the archive.
			readOptions.Encoding = System.Text.Encoding.UTF8;

			using(ZipFile zip = ZipFile.Read(source, readOptions)) {
				zip.AlternateEncodingUsage = ZipOption.Always;
				zip.AlternateEncoding = System.Text.Encoding.UTF8;
				zip.Password = password;
				zip.ExtractProgress += OnExtractProgress;
				zip.UseZip64WhenSaving = Zip64Option.AsNecessary;

				// A threshold of -1 turns off DotNetZip's parallel deflate.
				if(IsNotParallelDeflateThreshold) {
					zip.ParallelDeflateThreshold = -1;
				}

				// If an item named after the archive already sits beside it, e.g. C:\a\photos for
				// C:\a\photos.filecryptor, extraction goes into a numbered subfolder of the
				// destination instead.
				string extractedDirectoryPath = Path.GetDirectoryName(source) + "\\" + Path.GetFileNameWithoutExtension(source);
				if(File.Exists(extractedDirectoryPath) || Directory.Exists(extractedDirectoryPath)) {
					destination = GetNewDecryptDestination(destination, source);
				}

				zip.ExtractAll(destination);
			}

			if(!_wasCanceled) {
				DeleteExtractionSource(source, deleteEncryptedFile);
			}
		}

		/// <summary>
		/// Works like OnEncryptProgress for extraction events: it reports the 1-based entry index
		/// and a 0-100 percentage, and it stops the library once Cancel was called.
		/// </summary>
		private void OnExtractProgress(object sender, ExtractProgressEventArgs e) {
			if(_wasCanceled) {
				e.Cancel = true;
			}

			if(e.EventType == ZipProgressEventType.Extracting_BeforeExtractEntry) {
				ProgressFilenameChanged?.Invoke(this, new EncrypterStringEventArgs(e.CurrentEntry.FileName));
				ProgressMaxChanged?.Invoke(this, new EncrypterIntEventArgs(e.EntriesTotal));
				ProgressChanged?.Invoke(this, new EncrypterIntEventArgs(e.EntriesExtracted + 1));
			} else if(e.EventType == ZipProgressEventType.Extracting_EntryBytesWritten) {
				ProgressMaxFileChanged?.Invoke(this, new EncrypterIntEventArgs(100));
				ProgressFileChanged?.Invoke(this, new EncrypterIntEventArgs((int) (e.BytesTransferred * 100 / e.TotalBytesToTransfer)));
			}
		}

		/// <summary>
		/// Tries destination\&lt;name&gt; - 1\, then - 2\ and so on, recursing until no directory
		/// has that path; FileModel supplies the name part.
		/// </summary>
		private string GetNewDecryptDestination(string destination, string source, int count = 1) {
			FileModel file = new FileModel(source);
			string newDestination = destination + "\\" + file.FilenameWithoutExtensions + " - " + count + "\\";

			if(Directory.Exists(newDestination)) {
				newDestination = GetNewDecryptDestination(destination, source, count + 1);
			}

			return newDestination;
		}

		/// <summary>
		/// Numbering starts at the count passed in (2 from Encryption) and rises until no file has
		/// that name, giving dir\&lt;name&gt; - 2&lt;extensions&gt;, then - 3, and so on.
		/// </summary>
		private string GetNewEncryptDestination(string destination, int count) {
			FileModel file = new FileModel(destination);
			string newDestination = Path.GetDirectoryName(destination) + "\\" + file.FilenameWithoutExtensions + " - " + count + file.Extensions;
			if(File.Exists(newDestination)) {
				newDestination = GetNewEncryptDestination(destination, count + 1);
			}

			return newDestination;
		}

		private void ResetCounters() {
			ProgressChanged?.Invoke(this, new EncrypterIntEventArgs(0));
			ProgressMaxChanged?.Invoke(this, new EncrypterIntEventArgs(0));
			ProgressFileChanged?.Invoke(this, new EncrypterIntEventArgs(0));
			ProgressMaxFileChanged?.Invoke(this, new EncrypterIntEventArgs(0));
		}

		/// <summary>
		/// Removes a folder with all its contents, or a single file, and does nothing if neither
		/// exists.
		/// </summary>
		private void DeleteSource(string source) {
			if(Directory.Exists(source)) {
				Directory.Delete(source, true);
			} else if(File.Exists(source)) {
				File.Delete(source);
			}
		}

		private void DeleteExtractionSource(string source, bool deleteEncryptedFile) {
			if(deleteEncryptedFile) {
				if(File.Exists(source)) {
					File.Delete(source);
				}
			}
		}
	}
}
