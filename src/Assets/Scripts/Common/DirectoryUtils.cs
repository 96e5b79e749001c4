/*
 * Mirrors one directory tree onto another. Copy recursively copies files and skips names that
 * match a regex. RemoveAs walks a source tree, deletes the same-named files from a destination
 * tree and prunes folders left empty. Both take DirActionParams flags that pass unchanged into
 * every recursive call, and NormalizePath gives the canonical form that RemoveAs compares against
 * its exclusion list.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using System.Collections.Generic;

namespace Assets.Scripts.Common
{
    public static class DirectoryUtils
    {
        /// <summary>
        /// Flag values are distinct bits so they can be combined; for example, Overwrite |
        /// WithSubDirs is 3.
        /// </summary>
        [Flags]
        public enum DirActionParams
        {
            None = 0x0,
            /// <summary>
            /// Copy with overwrite files.
            /// </summary>
            Overwrite = 0x1,
            /// <summary>
            /// With subdirs.
            /// </summary>
            WithSubDirs = 0x2,
            /// <summary>
            /// Перезаписывает Dest каталог.
            /// </summary>
            Recreate = 0x4,
        }

        /// <summary>
        /// The default pattern is unanchored, so any file name containing ".meta" is skipped, such
        /// as "a.png.meta". Directory names are never matched against the pattern.
        /// </summary>
        public static void Copy(string sourceDirName, string destDirName, string excludeFilesPattern = @"[.]*\.meta",
            DirActionParams dirActionParams = DirActionParams.Overwrite | DirActionParams.WithSubDirs)
        {
            Debug.Log(string.Format("copy {0} => {1}", sourceDirName, destDirName));

            var sourceDirectory = new DirectoryInfo(sourceDirName);
            var destinationDirectory = new DirectoryInfo(destDirName);

            // Check if source dir is exist.
            if (!sourceDirectory.Exists)
            {
                throw new DirectoryNotFoundException("Source directory does not exist or could not be found: " + sourceDirName);
            }

            // Check if destination dir is exist.
            if (!destinationDirectory.Exists)
            {
                destinationDirectory.Create();
            }
            else if (dirActionParams.HasFlag(DirActionParams.Recreate))
            {
                // Recreate acts only on a destination that already exists: it is deleted with all
                // its contents and recreated empty before anything is copied.
                destinationDirectory.Delete(true);
                destinationDirectory.Create();
            }

            // Copy files.
            var sourceFiles = sourceDirectory.GetFiles();
            foreach (var sourseFile in sourceFiles)
            {
                // Skip files to be excluded.
                if (Regex.IsMatch(sourseFile.Name, excludeFilesPattern))
                {
                    continue;
                }

                // Without Overwrite, a file already present at the destination is left as it is
                // and only missing files are copied. CopyTo is still called with overwrite set to
                // true.
                var resultFileName = Path.Combine(destDirName, sourseFile.Name);
                // Check files folder outside and copy if need.
                if (dirActionParams.HasFlag(DirActionParams.Overwrite) || !new FileInfo(resultFileName).Exists)
                {
                    sourseFile.CopyTo(resultFileName, true);
                }
            }

            // If directories are copayed, copy also.
            if (!dirActionParams.HasFlag(DirActionParams.WithSubDirs))
            {
                return;
            }

            // Each subdirectory is copied into a same-named folder under the destination, using
            // the same pattern and flags.
            var sourceSubDirectories = sourceDirectory.GetDirectories();
            foreach (var sourceSubDirectory in sourceSubDirectories)
            {
                var destinationSubDirectoryName = Path.Combine(destDirName, sourceSubDirectory.Name);
                Copy(sourceSubDirectory.FullName, destinationSubDirectoryName, excludeFilesPattern, dirActionParams);
            }
        }

        /// <summary>
        /// The source tree only supplies names: for every file in it, the file at the same relative
        /// path under destDirName is deleted. A missing source throws, while a missing destination
        /// ends the call quietly.
        /// </summary>
        public static void RemoveAs(string sourceDirName, string destDirName, List<string> excludeFiles,
            DirActionParams dirActionParams = DirActionParams.WithSubDirs)
        {
            var sourceDirectory = new DirectoryInfo(sourceDirName);
            var destinationDirectory = new DirectoryInfo(destDirName);

            // Check if source dir is exist.
            if (!sourceDirectory.Exists)
            {
                throw new DirectoryNotFoundException("Source directory does not exist or could not be found: " + sourceDirName);
            }

            if (!destinationDirectory.Exists)
            {
                return;
            }

            // Remove files.
            var sourceFiles = sourceDirectory.GetFiles();
            foreach (var sourseFile in sourceFiles)
            {
                // Entries in excludeFiles must already be in NormalizePath form (full path, no
                // trailing separator, upper case), because the comparison is an exact string
                // match.
                var resultFileName = Path.Combine(destDirName, sourseFile.Name);

                // skip exclude files
                if (excludeFiles.Contains(NormalizePath(resultFileName)))
                {
                    continue;
                }

                var resultFileInfo = new FileInfo(resultFileName);
                if (resultFileInfo.Exists)
                {
                    Debug.Log(string.Format("remove file: {0}", NormalizePath(resultFileName)));
                    resultFileInfo.Delete();
                }
            }

            // Process subdirectories too.
            if (!dirActionParams.HasFlag(DirActionParams.WithSubDirs))
            {
                // Without WithSubDirs the method stops here, which also skips the removal of an
                // emptied destination folder below.
                return;
            }

            // Subfolders are processed first so that, once they are emptied and pruned, this
            // folder can pass its own emptiness check below. Delete without true only removes an
            // empty folder.
            var sourceSubDirectories = sourceDirectory.GetDirectories();
            foreach (var sourceSubDirectory in sourceSubDirectories)
            {
                var destinationSubDirectoryName = Path.Combine(destDirName, sourceSubDirectory.Name);
                RemoveAs(sourceSubDirectory.FullName, destinationSubDirectoryName, excludeFiles, dirActionParams);
            }

            // remove dir if it is empty
            if (destinationDirectory.GetFiles().Length == 0 && destinationDirectory.GetDirectories().Length == 0)
                destinationDirectory.Delete();
        }

        /// <summary>
        /// Example: "/tmp/Out/" becomes "/TMP/OUT". A relative path is first resolved against the
        /// current working directory.
        /// </summary>
        public static string NormalizePath(string path)
        {
            return Path.GetFullPath(path)
                .TrimEnd(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar)
                .ToUpperInvariant();
        }
    }
}
