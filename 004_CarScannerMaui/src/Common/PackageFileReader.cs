using CarScannerMaui.Common;
using CarScannerMaui.Shared;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace CarScannerMaui.Common
{
    static class PackageFileReader
    {
        public static Stream GetPackageFileStream(string package_and_path)
        {
            // Holds the latest progress text, so the catch block can report the stage reached
            // before an exception.
            string error = null;
            try
            {
                error = "Package read start " + package_and_path;
                Analytics.Track(error);
                var cut_len = package_and_path.IndexOf(".apk");
                int pn_len;
                var pkg_name_end_APK = package_and_path.IndexOf(".apk");
                // The first marker found decides the split; for example, a string containing both
                // ".apk" and an underscore is cut at ".apk".
                if (pkg_name_end_APK != -1)
                {
                    cut_len = pkg_name_end_APK + 4; // '/'  '.apk'//PkgName android
                    pn_len = pkg_name_end_APK - 1;
                }
                else
                {
                    var pkg_windowsStore = package_and_path.IndexOf("_2.6.8.0_");
                    if (pkg_windowsStore != -1)
                    {
                        cut_len = pkg_windowsStore + "_2.6.8.0_".Length; //PkgName  WindowsStore 
                        pn_len = pkg_windowsStore - 1;
                    }
                    else
                    {
                        var pkg_name_end_underscore = package_and_path.IndexOf("_");
                        if (pkg_name_end_underscore != -1)
                        {
                            // Only the first underscore counts: for "a_b_c" the inner path becomes
                            // "b_c".
                            cut_len = pkg_name_end_underscore + 1; //PkgName  windows                
                            pn_len = pkg_name_end_underscore - 1;
                        }
                        else
                        {
                            var pkg_windowsDirect = package_and_path.IndexOf("windowsdirect");
                            if (pkg_windowsDirect != -1)
                            {
                                cut_len = pkg_windowsDirect + "windowsdirect".Length; //PkgName  windows direct  "windowsdirect"
                                pn_len = pkg_windowsDirect - 1;
                            }
                            else
                            {
                                // No marker matched, so the input is logged as an exception and
                                // null is returned before any package is opened.
                                Exception ex = new Exception("Package name segregate error" + package_and_path);
                                Shared.Log.LogException("PackageFileReader.GetPackageFileStream", ex);
                                return null;
                            }
                        }
                    }
                }

                var package_file_name = package_and_path.Substring(cut_len);
                // The name ends one character before the marker; a marker at index 0 makes this
                // length -1, which throws and ends in the catch block.
                var package_name = package_and_path.Substring(0, pn_len);

                error = "Package name " + package_name;
                Analytics.Track(error);
				
                error = "Package file name " + package_file_name;
                Analytics.Track(error);

                Stream foundfile = null;
                // .Result blocks the calling thread until the package is open. The stream and
                // archive are disposed when these using blocks end, so the entry must be copied
                // out inside them.
                using (System.IO.Stream stream = Microsoft.Maui.Storage.FileSystem.OpenAppPackageFileAsync(package_name).Result)
                using (ZipArchive archive = new ZipArchive(stream, ZipArchiveMode.Read))
                {
                    error = "Archive created for read " + package_file_name;
                    Analytics.Track(error);
                    for (int i = 0; i < archive.Entries.Count; i++)
                    {
                        // Suffix match on the entry's full path, ignoring case; the loop does not
                        // stop at a match, so with several matches the last copy is returned.
                        if (archive.Entries[i].FullName.EndsWith(package_file_name, StringComparison.OrdinalIgnoreCase))
                        {
                            error = "Found file in archive " + package_file_name;
                            Analytics.Track(error);
                            foundfile = new MemoryStream();

                            using (var entryStream = archive.Entries[i].Open())
                                entryStream.CopyTo(foundfile);

                            error = "File copy to memory completed";
                            Analytics.Track(error);
                        }
                    }
                }
                error = "Copy from package completed";
                Analytics.Track(error);

                // Rewinds the copy so the caller reads from its start; null here means no entry
                // matched.
                if (foundfile != null)
                    foundfile.Position = 0;

                return foundfile;

            }
            catch (Exception ex)
            {
                Exception exex = new Exception(error + ", ex = " + ex.Message);
                Shared.Log.LogException("PackageFileReader.GetPackageFileStream", exex);
                return null;
            }
        }
    }
}
