/*
 * A WPF window that collects a contact email, a description and up to two JPG images, then sends
 * them as feedback through DllWrapper.FeedBack.FeedBack.SendMail, together with the process id and
 * info string given to the constructor. Submit checks the inputs on the UI thread, opens a modal
 * FeedbackDialogMessageBox, and does the file work and sending on a background task. That task
 * gets a folder from CommonUrlAction.CompressLog and copies log zips and the chosen images into a
 * TempFiles subfolder. It packs that subfolder into abcd.zip with FeedBackCreateZipFile, deletes
 * the subfolder and mails the result. imgNameFileList is shared by the add and remove handlers,
 * RefreshImgName and the send task, and the outcome is passed back through the dispatcher to
 * update the dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using CommonRegister.Helpers;
using CommonRegister.HelpersInternal;
using CommonRegister.ViewModels;
using ICSharpCode.SharpZipLib.Zip;

namespace CommonRegister.Views
{
    /// <summary>
    /// FeedBackView.xaml
    /// </summary>
    public partial class FeedBackView : Window
    {
        /// <summary>
        /// Passed unchanged as the first argument of SendMail.
        /// </summary>
        public int _pid;
        /// <summary>
        /// Only its two-letter ISO name is read, to switch the progress dialog to right-to-left for
        /// "ar".
        /// </summary>
        public CultureInfo _language;
        private ScrollViewer _scrollViewer;
        public ScrollViewer ScrollViewer
        {
            get { return this._scrollViewer; }
            set { this._scrollViewer = value; }
        }
        /// <summary>
        /// Appended to the end of the mail body, after the email address.
        /// </summary>
        public string _info;
        /// <summary>
        /// Full paths of the chosen images in the order they were picked. AddImg_Click keeps at
        /// most two, and the send task copies them as pic_01 and pic_02.
        /// </summary>
        private ArrayList imgNameFileList;
        /// <summary>
        /// Mirrors the first and second list entries so each remove label knows which path to drop.
        /// RefreshImgName resets it to null when that slot is empty.
        /// </summary>
        private string imgNameFilePath1;
        private string imgNameFilePath2;

        /// <summary>
        /// Stores the culture, process id and info string for later use by Submit, then applies the
        /// shared font family to the window.
        /// </summary>
        public FeedBackView(CultureInfo culture, int getPid, string info)
        {
            this.imgNameFileList = new ArrayList();
            InitializeComponent();
            _pid = getPid;
            _language = culture;
            _info = info;
            ResourceDictionaryHelper.SetFontFamilyForWindow(this);
        }

        private void Btn_close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// DragMove throws unless the left mouse button is down, so the empty catch makes a press
        /// with any other button on the title bar do nothing.
        /// </summary>
        private void TitleBarGrid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                DragMove();
            }
            catch
            {
            }
        }

        private static bool IsEmail(string email) //判断是不是邮件地址
        {
            if (string.IsNullOrEmpty(email)) return false;
            string emailRegex = "^[a-zA-Z0-9]([\\w\\.-]*.)?@\\w+((\\.[a-z\\d]{2,6}){1,2})+$";
            var re = new Regex(emailRegex, RegexOptions.IgnoreCase);
            email = email.Trim();
            return re.IsMatch(email);
        }

        private void Btn_Submit_Click(object sender, RoutedEventArgs e)
        {
            // Both fields are checked before returning, so every invalid field is highlighted in a
            // single click.
            if (IsEmail(emailTbox.Text) == false || string.IsNullOrEmpty(feedBackContentTxt2.Text))
            {
                if (IsEmail(emailTbox.Text) == false)
                {
                    emailTbox.BorderBrush = Brushes.IndianRed;
                    // The rejected address is cleared so it has to be typed again. The error text
                    // stays visible until a later submit passes the email check.
                    emailTbox.Text = "";
                    enterEmailErrorTxt.Visibility = Visibility.Visible;
                }
                else
                {
                    emailTbox.BorderBrush = Brushes.Transparent;
                    enterEmailErrorTxt.Visibility = Visibility.Hidden;
                }

                // Only feedBackContentTxt2 is required; feedBackContentTxt1 may be empty.
                if (string.IsNullOrEmpty(feedBackContentTxt2.Text))
                    feedBackContentTxt2.BorderBrush = Brushes.IndianRed;
                else
                    feedBackContentTxt2.BorderBrush = Brushes.Transparent;
                return;
            }
            else
            {
                enterEmailErrorTxt.Visibility = Visibility.Hidden;
                emailTbox.BorderBrush = Brushes.Transparent;
                feedBackContentTxt2.BorderBrush = Brushes.Transparent;
                // Submit stays disabled until the dispatcher callback in the task's finally block
                // turns it back on, so a second send can't start meanwhile.
                btn_Submit.IsEnabled = false;
            }
            // Control values are read here on the UI thread, because WPF controls can't be read
            // from the background task.
            var emailText = emailTbox.Text;
            var contentText = "客户描述：" + feedBackContentTxt1.Text + "," + feedBackContentTxt2.Text + "," + "客户邮箱：" + emailText + "，联系信息：" + _info;

            var ischeckLog = logsCheckBox.IsChecked.Value;
            // The dialog opens in the sending state and is owned by this window. ShowDialog at the
            // end of the method blocks the UI thread until it closes, while the task runs.
            var dialogMessageBox = new FeedbackDialogMessageBox(FeedBackState.IsSending)
            {
                DataContext = MainViewModel.Instance
            };
            if (_language.TwoLetterISOLanguageName == "ar")
            {
                dialogMessageBox.FlowDirection = FlowDirection.RightToLeft;
            }
            dialogMessageBox.Owner = this;
            Task.Factory.StartNew(() =>
                                      {
                                          // Waits 100 ms before any file work; meanwhile the UI
                                          // thread goes on to ShowDialog.
                                          Thread.Sleep(100);
                                          bool isSent = false;

                                          try
                                          {
                                              // Stays null when logs aren't wanted and no image is
                                              // chosen, so SendMail then gets no attachment path.
                                              string imgFilesPath = null;

                                              // If CompressLog is unset this yields null,
                                              // Path.Combine below throws, and the catch logs it,
                                              // which leads to SendFailed.
                                              string logPath =
                                                  CommonUrlAction.CompressLog?.Invoke();

                                              string targetPath = System.IO.Path.Combine(logPath, "TempFiles");

                                              // A staging folder left from an earlier run is
                                              // removed first, so the zip holds only this
                                              // submission's files.
                                              if (Directory.Exists(targetPath))
                                                  Directory.Delete(targetPath, true);

                                              if (ischeckLog == true)
                                              {
                                                  DirectoryInfo logDir = new DirectoryInfo(logPath);
                                                  logDir.CreateSubdirectory("TempFiles");
                                                  // Only .zip files in logPath are copied into the
                                                  // staging folder (the filter is matched against
                                                  // the file's extension).
                                                  FeedBackHelper.CopyFile(logPath, targetPath, ".zip");

                                                  // Images are numbered from 1 with a literal "0"
                                                  // prefix, so two JPG files become pic_01.jpg and
                                                  // pic_02.jpg. Existing files are overwritten.
                                                  if (imgNameFileList.Count > 0)
                                                  {
                                                      int pic = 1;
                                                      foreach (string filei in imgNameFileList)
                                                      {
                                                          File.Copy(filei, string.Format(@"{0}\pic_0{1}{2}", targetPath, pic, Path.GetExtension(filei)), true);
                                                          pic++;
                                                      }
                                                  }

                                                  // Zips TempFiles into logPath\abcd.zip. imgFilesPath
                                                  // is set afterward even if zipping only logged an
                                                  // error.
                                                  FeedBackCreateZipFile(targetPath, logPath);
                                                  imgFilesPath = logPath + @"\abcd.zip";
                                              }
                                              else if (imgNameFileList.Count > 0)
                                              {
                                                  DirectoryInfo logDir = new DirectoryInfo(logPath);
                                                  logDir.CreateSubdirectory("TempFiles");

                                                  int pic = 1;
                                                  foreach (string filei in imgNameFileList)
                                                  {
                                                      File.Copy(filei, string.Format(@"{0}\pic_0{1}{2}", targetPath, pic, Path.GetExtension(filei)), true);
                                                      pic++;
                                                  }
                                                  FeedBackCreateZipFile(targetPath, logPath);
                                                  imgFilesPath = logPath + @"\abcd.zip";
                                              }

                                              // The zip sits in logPath, outside TempFiles, so
                                              // deleting the staging folder leaves the attachment
                                              // in place.
                                              if (Directory.Exists(targetPath))
                                                  Directory.Delete(targetPath, true);

                                              isSent = DllWrapper.FeedBack.FeedBack.SendMail(
                                                  _pid, emailText, contentText, imgFilesPath);
                                          }
                                          catch (Exception ex)
                                          {
                                              // The exception is only logged; isSent keeps its
                                              // false value.
                                              LogHelper.WriteExceptionLog("判断日志文件复制是否出错", ex);    
                                          }
                                          finally
                                          {
                                              // Runs on every path, including after a logged
                                              // exception. isSent stays false unless SendMail
                                              // returned true, so any earlier failure shows
                                              // SendFailed and re-enables Submit.
                                              Application.Current.Dispatcher.Invoke(() =>
                                                  {
                                                      try
                                                      {
                                                          if (isSent)
                                                          {
                                                              // On success the feedback window is hidden, not
                                                              // closed, before the dialog switches to its success
                                                              // state.
                                                              this.Hide();
                                                              dialogMessageBox.FeedBackMessageBox(FeedBackState.SendSuccess);
                                                          }

                                                          else
                                                              dialogMessageBox.FeedBackMessageBox(FeedBackState.SendFailed);
                                                      }
                                                      catch { }

                                                      // Runs after the inner catch, so Submit is
                                                      // re-enabled even if updating the dialog throws.
                                                      this.btn_Submit.IsEnabled = true;
                                                  });
                                          }
                                      });
            dialogMessageBox.ShowDialog();
        }

        /// <summary>
        /// Zips the top-level files of filesPath into abcd.zip inside targetPath, replacing any
        /// earlier abcd.zip. If the source folder is missing, it logs and returns without creating
        /// a zip. Subfolders are not included.
        /// </summary>
        private void FeedBackCreateZipFile(string filesPath, string targetPath)
        {
            {
                if (!Directory.Exists(filesPath))
                {
                    LogHelper.WriteLog("Cannot find directory" + filesPath);
                    return;
                }
                String tempfile = @"\abcd.zip";
                if (File.Exists(targetPath + tempfile))
                {
                    File.Delete(targetPath + tempfile);
                }
                try
                {
                    String[] filenames = Directory.GetFiles(filesPath);
                    using (ZipOutputStream s = new ZipOutputStream(File.Create(targetPath + tempfile)))
                    {
                        // 9 is SharpZipLib's highest compression level.
                        s.SetLevel(9);
                        byte[] buffer = new byte[51200];
                        foreach (string file in filenames)
                        {
                            // Entries are named by file name only, so the archive is flat, and
                            // each is stamped with the current time.
                            ZipEntry entry = new ZipEntry(Path.GetFileName(file));
                            entry.DateTime = DateTime.Now;
                            s.PutNextEntry(entry);
                            using (FileStream infile = File.OpenRead(file))
                            {
                                int sourceBytes;
                                // Copies in chunks of up to 51200 bytes until Read returns 0. The
                                // last pass writes zero bytes, which adds nothing.
                                do
                                {
                                    sourceBytes = infile.Read(buffer, 0, buffer.Length);
                                    s.Write(buffer, 0, sourceBytes);
                                } while (sourceBytes > 0);
                            }
                        }
                        // Finish writes the zip's central directory, which the archive needs
                        // before it can be read.
                        s.Finish();
                        s.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and not rethrown, so the caller still passes the abcd.zip
                    // path to SendMail.
                    Console.WriteLine("Exception during processing {0}", ex);
                    LogHelper.WriteExceptionLog("Exception during processing", ex);
                }
            }
        }

        /// <summary>
        /// Opens a single-select WinForms file dialog limited to *.jpg. A path already in the list
        /// is ignored. If two paths are already held, the oldest is dropped first, so [A, B] plus C
        /// gives [B, C].
        /// </summary>
        private void AddImg_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog imgFile = new System.Windows.Forms.OpenFileDialog();

            imgFile.Filter = "jpg图片(*.jpg)|*.jpg";

            imgFile.Multiselect = false;

            if (imgFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var imgName = imgFile.FileName;
                if (!imgNameFileList.Contains(imgName))
                {
                    if (imgNameFileList.Count >= 2)
                    {
                        imgNameFileList.RemoveAt(0);
                    }
                    imgNameFileList.Add(imgName);
                }
                RefreshImgName();
            }
        }

        /// <summary>
        /// Syncs the two name labels, the stored slot paths, the Add button and the "at most two"
        /// hint with the list count. At 0 the hint shows, at 1 Add is enabled, and at 2 Add is
        /// disabled.
        /// </summary>
        private void RefreshImgName()
        {
            switch (imgNameFileList.Count)
            {
                case 0:
                    imgName1Txt.Content = null;
                    imgName1Txt.ToolTip = null;
                    imgName2Txt.Content = null;
                    imgName2Txt.ToolTip = null;
                    imgNameFilePath1 = null;
                    imgNameFilePath2 = null;
                    mostTwoImg.Visibility = Visibility.Visible;
                    break;
                case 1:
                    {
                        imgName1Txt.Content = Path.GetFileName(imgNameFileList[0].ToString());
                        imgName1Txt.ToolTip = Path.GetFileName(imgNameFileList[0].ToString());
                        imgName2Txt.Content = null;
                        imgName2Txt.ToolTip = null;
                        imgNameFilePath1 = imgNameFileList[0].ToString();
                        imgNameFilePath2 = null;
                        addImg.IsEnabled = true;
                        mostTwoImg.Visibility = Visibility.Collapsed;
                    }
                    break;
                case 2:
                    {
                        imgName1Txt.Content = Path.GetFileName(imgNameFileList[0].ToString());
                        imgName1Txt.ToolTip = Path.GetFileName(imgNameFileList[0].ToString());
                        imgName2Txt.Content = Path.GetFileName(imgNameFileList[1].ToString());
                        imgName2Txt.ToolTip = Path.GetFileName(imgNameFileList[1].ToString());
                        imgNameFilePath1 = imgNameFileList[0].ToString();
                        imgNameFilePath2 = imgNameFileList[1].ToString();
                        addImg.IsEnabled = false;
                        mostTwoImg.Visibility = Visibility.Collapsed;
                    }
                    break;
            }
        }

        private void ImgName1Txt_Click(object sender, RoutedEventArgs e)
        {
            // When slot 1 is empty its stored path is null, so the check fails and the click only
            // refreshes. After a removal, the second image moves into slot 1.
            if (imgNameFileList.Contains(imgNameFilePath1))
            {
                imgNameFileList.Remove(imgNameFilePath1);
            }
            RefreshImgName();
        }

        private void ImgName2Txt_Click(object sender, RoutedEventArgs e)
        {
            // Same as the first label, for slot 2; removing it leaves the first image in place.
            if (imgNameFileList.Contains(imgNameFilePath2))
            {
                imgNameFileList.Remove(imgNameFilePath2);
            }
            RefreshImgName();
        }
    }
}
