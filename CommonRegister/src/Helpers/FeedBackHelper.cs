/*
 * Opens a feedback dialog on the application's UI thread and packs files from a log folder into a
 * zip archive. The static constructor initializes the resource dictionaries before any member
 * runs, so the dialog can read culture and product info. CreateZipFile can first call CopyFile to
 * stage matching files in a Temp subfolder. It then streams each file into the archive through
 * FileZipEntry, reusing one buffer.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using CommonRegister.Models;
using CommonRegister.Properties;
using CommonRegister.ViewModels;
using CommonRegister.Views;
using ICSharpCode.SharpZipLib.Zip;

namespace CommonRegister.Helpers
{
    /// <summary>
    /// FeedBackHelper
    /// </summary>
    public class FeedBackHelper
    {
        /// <summary>
        /// Runs once before the first use of any static member, so ResourceDictionaryHelper is
        /// ready before ShowFeedBackWin reads its culture and product info.
        /// </summary>
        static FeedBackHelper()
        {
            ResourceDictionaryHelper.Init();
        }
        #region 调用反馈窗口

        /// <summary>
        ///     写日志
        /// </summary>
        /// <param name="log"></param>
        internal static void WriteLog(string log)
        {
            LogHelper.WriteLog(Resources.Log_ + log);
        }

        #endregion 调用反馈窗口

        #region LogZip

        /// <summary>
        ///     反馈窗口
        /// </summary>
        /// <param name="owner"> 父窗口 </param>
        /// <param name="culture"></param>
        /// <param name="pid"></param>
        /// <param name="info"></param>
        [Obsolete("此方法已无效，请使用FeedbackCommon公共库", false)]
        public static void ShowFeedBackWin(
            CultureInfo culture = null, int pid = 0, string info = "", Window owner = null )
        {
            // Throws before any window work unless CompressLog is set.
            if (CommonUrlAction.CompressLog == null)
                throw new Exception("请使用FeedbackCommon公共库");
            // A given culture reloads the language resources; with none, the current culture is
            // used for both the window and the view model.
            if (culture != null)
                ResourceDictionaryHelper.InitLanguageResource(culture);
            else
                culture = ResourceDictionaryHelper.CurrentCulture;
            // Zero means no product was given, so the initialized product ID is used.
            if (pid == 0)
                pid = ResourceDictionaryHelper.ProductInfo.ProductID;
            // Invoke runs synchronously on the UI thread and ShowDialog blocks, so the caller
            // waits until the dialog closes.
            Application.Current.Dispatcher.Invoke(() =>
            {
                try
                {
                    var win = new FeedBackView(culture, pid, info)
                            {
                                DataContext = MainViewModel.Instance
                            };
                    // Language and images are set on the shared view-model singleton, so other
                    // views bound to it see them too.
                    MainViewModel.Instance.CurrentLanguage = culture;

                    MainViewModel.Instance.InitImages();

                    if (culture.TwoLetterISOLanguageName == LanguageType.HEBREW_ISO_1)
                        win.FlowDirection = FlowDirection.RightToLeft;

                    if (owner != null)
                        win.Owner = owner;

                    win.ShowDialog();
                }
                catch (Exception ex)
                {
                    // Errors while building or showing the window are logged and not rethrown.
                    LogHelper.WriteExceptionLog("ShowFeedBackWin", ex);
                }
            });
        }

        /// <summary>
        /// 创建压缩文件
        /// </summary>
        /// <param name="filesPath">文件路径</param>
        /// <param name="copy">先复制到临时目录，压缩后删除临时目录</param>
        /// <param name="targetPath">目标地址</param>
        /// <param name="fileZipName">文件名</param>
        /// <param name="fileType">文件类型</param>
        [Obsolete("此方法已无效，请使用FeedbackCommon公共库", false)]
        public static void CreateZipFile( string filesPath, bool copy,
            string targetPath = "", string fileZipName = "", string fileType = LogType.ALL )
        {
            // A missing source folder only prints to the console and returns, creating nothing.
            if (!Directory.Exists(filesPath))
            {
                Console.WriteLine("Directory not found: {0}", filesPath);
                return;
            }
            var zipPath = "";
            if (targetPath.IsNullOrEmpty())
                targetPath = filesPath;
            // A given name gets a leading backslash so it joins targetPath as a path, e.g.
            // "C:\logs" and "a.zip" give "C:\logs\a.zip".
            if (fileZipName.IsNullOrEmpty())
                fileZipName = Resources.Log_Pack;
            else
                fileZipName = @"\" + fileZipName;
            zipPath = targetPath + fileZipName;
            // Removes an earlier archive at the same path, so File.Create starts an empty one.
            if (File.Exists(zipPath))
                File.Delete(zipPath);
            var tempPath = filesPath;
            // In copy mode the archive is read from filesPath\Temp, already filtered by fileType,
            // and that folder is deleted after zipping succeeds.
            if (copy)
            {
                var dir = new DirectoryInfo( filesPath );
                dir.CreateSubdirectory( "Temp" );
                tempPath = Path.Combine(filesPath, "Temp");
                CopyFile(filesPath, tempPath, fileType);
            }
            try
            {
                var files = Directory.GetFiles(tempPath);
                using (var zipStream = new ZipOutputStream(File.Create(zipPath)))
                {
                    zipStream.SetLevel(9);

                    // One 51,200-byte buffer is reused for every entry, so files are copied in
                    // chunks of at most that size.
                    byte[] buffer = new byte[51200];
                    foreach (var file in files)
                    {
                        // Matches by substring of the lowercased extension: with fileType "log",
                        // "a.LOG" gives ".log", which contains it and is kept.
                        if (fileType != LogType.ALL)
                        {
                            if (!Path.GetExtension(file).ToLower().Contains(fileType))
                                continue;
                        }
                        FileZipEntry(file, zipStream, buffer);
                    }
                    zipStream.Finish();
                    zipStream.Close();
                }
                if (copy)
                    Directory.Delete(tempPath, true);
            }
            catch (Exception ex)
            {
                // Zipping failures are printed and not rethrown; in copy mode the Temp folder then
                // stays.
                Console.WriteLine("{0}\r\n{1}", Resources.WriteLogEx, ex);
            }
        }

        /// <summary>
        /// 写入文件到压缩包中
        /// </summary>
        /// <param name="file"></param>
        /// <param name="zipStream"></param>
        /// <param name="buffer"></param>
        static void FileZipEntry( string file, ZipOutputStream zipStream, byte[] buffer )
        {
            // Entries use the bare file name, so the archive is flat, and carry the current time
            // rather than the file's own timestamp.
            var entry = new ZipEntry(Path.GetFileName(file))
            {
                DateTime = DateTime.Now
            };
            zipStream.PutNextEntry(entry);
            using (FileStream fs = File.OpenRead(file))
            {
                int sourceBytes;
                do
                {
                    // Loops until Read returns 0; the final zero-length write adds nothing.
                    sourceBytes = fs.Read(buffer, 0, buffer.Length);
                    zipStream.Write(buffer, 0, sourceBytes);
                } while (sourceBytes > 0);
            }
        }

        /// <summary>
        /// 复制文件
        /// </summary>
        /// <param name="src"></param>
        /// <param name="saveFilePath"></param>
        /// <param name="fileType"></param>
        [Obsolete("此方法已无效，请使用FeedbackCommon公共库", false)]
        public static void CopyFile( string src, string saveFilePath, string fileType = LogType.ALL )
        {
            var files = Directory.GetFiles(src);
            foreach (var file in files)
            {
                if (fileType != LogType.ALL)
                {
                    if (!Path.GetExtension(file).ToLower().Contains(fileType))
                        continue;
                }
                var destFile = saveFilePath + @"\" + Path.GetFileName(file);

                // Files already at the destination are skipped and left unchanged.
                if (File.Exists(destFile))
                    continue;
                File.Copy(file, destFile, true);
            }
        }

        #endregion LogZip
    }
}
