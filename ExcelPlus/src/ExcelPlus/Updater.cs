/*
 * Compares the versions listed in a manifest on the download server with the locally recorded
 * versions, and downloads files that are newer or missing. CheckUpdate must run first, because it
 * sets the shared WebClient, base URL, needFiles and detail that BeginUpdate then uses.
 * BeginUpdate saves each file under a temp folder beside the executable and unpacks .zip archives
 * there. It then replaces AutoUpdate.exe if a new copy came down and writes the new versions into
 * the local settings. CheckUpdate and BeginUpdate report failure through their return values, and
 * most errors are caught and swallowed.
 */
using Ins = ExcelPlus.Fun;
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Windows.Forms;

namespace ExcelPlus
{
    class Updater
    {
        //从服务器上获取自动升级记录
        const string txtAutoUpdate = @"\AutoUpdate.txt";
        /// <summary>
        /// Name compared against the stem of each downloaded file to detect a new copy of the
        /// updater program.
        /// </summary>
        const string AutoUpdate = "AutoUpdate.exe";
        static WebClient link;
        static string url;
        static frm_Main form;
        static Dictionary<string, float> serverFiles;

        /// <summary>
        /// Files to download, filled by CheckUpdate and read by BeginUpdate; null until CheckUpdate
        /// gets that far.
        /// </summary>
        public static Dictionary<string, float> needFiles;
        /// <summary>
        /// Numbered list of the files to download, built by CheckUpdate.
        /// </summary>
        public static string detail;

        /// <summary>
        /// 返回是否找到升级文件
        /// </summary>
        /// <returns></returns>
        public static bool CheckUpdate()
        {
            try
            {
                form = Ins.FMain;
                url = Ins.GetDownloadUrl(); //获取升级网址
                link = new WebClient();

                //从服务器上下载升级记录
                try
                {
                    // The manifest is downloaded to the startup folder, and any download failure
                    // ends the check with false.
                    link.DownloadFile(url + txtAutoUpdate, Application.StartupPath + txtAutoUpdate);
                }
                catch
                {
                    return false;
                }

                //检查升级记录是否正确，如正确则检查文件更新的版本

                StreamReader sr = new StreamReader(Application.StartupPath + txtAutoUpdate);//读取升级记录
                // Splits on carriage returns; the Trim on each line below removes the line feeds
                // left behind.
                string[] files = sr.ReadToEnd().Trim().Split('\r');
                sr.Close();

                // The local copy of the manifest is deleted once read, so each check downloads it
                // again.
                File.Delete(Application.StartupPath + txtAutoUpdate);
                if (files.Length == 0)
                {
                    return false;
                }

                //1.从服务器下载信息
                serverFiles = new Dictionary<string, float>(files.Length);   //0文件名，1版本号

                foreach (string item in files)
                {
                    // Each line has the form name/version, so "Main.exe/1.2" becomes Main.exe with
                    // 1.2. A line with no slash, an unparsable version or a repeated name throws
                    // and is skipped by the empty catch.
                    string[] line = item.Trim().Split('/');
                    try
                    {
                        serverFiles.Add(line[0], float.Parse(line[1]));
                    }
                    catch { }
                }

                // An empty manifest, or one with only bad lines, means no update.
                if (serverFiles.Count == 0)
                {
                    return false;
                }

                //2，如果本地没有文件或者低于文件版本则下载
                needFiles = new Dictionary<string, float>(serverFiles.Count);
                foreach (string item in serverFiles.Keys)
                {
                    // A file is needed when it has no local record or its server version is
                    // higher. Local 1.1 against server 1.2 is needed; equal versions are not.
                    if (Ins.settingsFiles.ContainsKey(item))
                    {
                        if (serverFiles[item] > Ins.settingsFiles[item])
                        {
                            needFiles.Add(item, serverFiles[item]);
                        }
                    }
                    else
                    {
                        needFiles.Add(item, serverFiles[item]);
                    }
                }

                {
                    if (needFiles.Count > 0)
                    {
                        int n = 0;
                        StringBuilder sb = new StringBuilder();
                        // Starts with a carriage return and puts each entry on its own line as
                        // number, name and version, e.g. "1,Main.exe v1.2".
                        sb.Append("\r");
                        foreach (var item in needFiles.Keys)
                        {
                            n++;
                            sb.Append(n.ToString());
                            sb.Append(",");
                            sb.Append(item);
                            sb.Append(" v");
                            sb.Append(needFiles[item].ToString());
                            sb.Append("\r");
                        }
                        detail = sb.ToString();
                        return true;
                    }
                    return false;
                }
            }
            catch
            {
                // Any other failure, including one in the settings lookups, is reported as no
                // update.
                return false;
            }
        }

        /// <summary>
        /// 检查是否压缩文件
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static bool IsZipFile(string file)
        {
            string sec = null;
            // Collects characters from the end until the first dot found from the right, so sec
            // holds the extension reversed: "a.ZIP" gives "PIZ", which matches after lowering. The
            // loop stops before index 0, so a name with no dot, or whose only dot is its first
            // character, gives false.
            for (int i = file.Length - 1; i > 0; i--)
            {
                char c = file[i];
                switch (c)
                {
                    case '.':
                        if (sec.ToLower() == "piz")
                            return true;
                        else
                            return false;
                    default:
                        sec = sec + c;
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// 更新程序，并返回完成更文件个数，0：失败
        /// </summary>
        /// <returns></returns>
        public static int BeginUpdate()
        {
            try
            {
                // okFiles collects the names that downloaded and, for archives, unpacked. If
                // CheckUpdate has not set needFiles, the NullReferenceException here ends in a
                // return of 0.
                List<string> okFiles = new List<string>(needFiles.Count);

                Directory.CreateDirectory(Application.StartupPath + @"\temp");

                bool autoUpdated = false;

                // i counts every attempt, including skipped or failed ones, and drives the
                // remaining-files text in the status label.
                int i = 0;
                foreach (string item in needFiles.Keys)
                {
                    try
                    {
                        i++;
                        // Skips names whose resolved path would leave the temp folder, such as
                        // names containing .. segments; a path that GetFullPath rejects throws
                        // into the per-file catch.
                        if (!IsUnderDirectory(Application.StartupPath + @"\temp\", Application.StartupPath + @"\temp\" + item))
                        {
                            continue;
                        }
                        link.DownloadFile(url + item, Application.StartupPath + @"\temp\" + item);
                        if (IsZipFile(item))
                        {
                            // An archive that fails to unpack is not counted and stays in temp.
                            // One that unpacks is deleted, so only its contents remain.
                            if (!UnZipFile(Application.StartupPath + @"\temp\" + item, Application.StartupPath + @"\temp\"))
                                continue;
                            File.Delete(Application.StartupPath + @"\temp\" + item);
                        }

                        // The file counts as done here, before the updater-name check and the
                        // label update, so a failure later in this iteration does not remove it.
                        okFiles.Add(item);

                        if (!autoUpdated)
                        {
                            // Compares the part before the first dot case-insensitively, so
                            // AutoUpdate.exe and AutoUpdate.zip both match. A name with no dot
                            // makes Substring throw into the per-file catch.
                            if (item.Substring(0, item.IndexOf('.')).ToLower() == AutoUpdate.Substring(0, AutoUpdate.IndexOf('.')).ToLower())
                            {
                                autoUpdated = true;
                            }
                        }

                        frm_Main.label_Common.Text = "正在下载 " + item + "，还剩 " + (needFiles.Count - i) + " 个文件";
                    }
                    catch { }
                }

                // Replaces the updater beside the executable with the copy in temp. If the move
                // fails, for example because the archive held a file with another name, the whole
                // update returns 0 and the settings are not saved. Other downloaded files stay in
                // temp here.
                if (autoUpdated)
                {
                    try
                    {
                        File.Delete(Application.StartupPath + @"\AutoUpdate.exe");
                        File.Move(Application.StartupPath + @"\temp\AutoUpdate.exe", Application.StartupPath + @"\AutoUpdate.exe");
                    }
                    catch
                    {
                        return 0;
                    }
                }

                if (okFiles.Count == 0)
                {
                    return 0;
                }

                //更新说明
                try
                {
                    // Release notes are optional, and a failed download is ignored.
                    link.DownloadFile(url + "升级说明.txt", Application.StartupPath + @"\升级说明.txt");
                }
                catch { }

                //3.修改本地存储信息，并提交自动升级为最终版本
                foreach (var item in okFiles)
                {
                    // Records the new version of each completed file, adding names not seen
                    // before.
                    if (!Ins.settingsFiles.ContainsKey(item))
                    {
                        Ins.settingsFiles.Add(item, needFiles[item]);
                    }
                    else
                    {
                        Ins.settingsFiles[item] = needFiles[item];
                    }
                }

                // Persists the whole version table through the settings store under the key wjbb.
                Ins.WriteSettings("wjbb", Ins.TranslateToByte(Ins.settingsFiles));

                return okFiles.Count;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// 解压文件
        /// </summary>
        /// <param name="zipFilePath"></param>
        /// <param name="unZipDir"></param>
        /// <returns></returns>
        public static bool UnZipFile(string zipFilePath, string unZipDir)
        {
            if (unZipDir == string.Empty)
                unZipDir = zipFilePath.Replace(Path.GetFileName(zipFilePath), Path.GetFileNameWithoutExtension(zipFilePath));
            // Entry names are appended directly to unZipDir, so it must end with a backslash.
            if (!unZipDir.EndsWith("\\"))
                unZipDir += "\\";
            if (!Directory.Exists(unZipDir))
                Directory.CreateDirectory(unZipDir);

            try
            {
                using (ICSharpCode.SharpZipLib.Zip.ZipInputStream s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(zipFilePath)))
                {
                    ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry;
                    while ((theEntry = s.GetNextEntry()) != null)
                    {
                        // Entries whose names resolve outside the target folder, for example
                        // through .. segments, are skipped.
                        if (!IsUnderDirectory(unZipDir, unZipDir + theEntry.Name))
                        {
                            continue;
                        }
                        string directoryName = Path.GetDirectoryName(theEntry.Name);
                        string fileName = Path.GetFileName(theEntry.Name);
                        if (directoryName.Length > 0)
                        {
                            Directory.CreateDirectory(unZipDir + directoryName);
                        }
                        if (!directoryName.EndsWith("\\"))
                            directoryName += "\\";
                        // Entries with no file name are directory entries and only create folders.
                        // File.Create overwrites an existing file of the same name.
                        if (fileName != String.Empty)
                        {
                            using (FileStream streamWriter = File.Create(unZipDir + theEntry.Name))
                            {
                                int size = 2048;
                                byte[] data = new byte[2048];
                                while (true)
                                {
                                    // ZipInputStream.Read returns 0 at the end of the current
                                    // entry, which ends the copy for this file.
                                    size = s.Read(data, 0, data.Length);
                                    if (size > 0)
                                    {
                                        streamWriter.Write(data, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any error stops extraction with false, and files already written remain.
                return false;
            }
            return true;
        }

        private static bool IsUnderDirectory(string baseDir, string path)
        {
            // GetFullPath resolves .. segments so the comparison sees the real target. For base
            // C:\app\temp\, the path C:\app\temp\..\x.exe becomes C:\app\x.exe and is rejected.
            string baseFull = Path.GetFullPath(baseDir);
            // The trailing separator keeps a sibling such as C:\app\temp2 from passing the prefix
            // test.
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseFull += Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            // An ordinal case-insensitive comparison, so paths differing only in letter case still
            // count as inside the base.
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }
    }
}
