/*
 * Sends the last captured camera image to a biometric server and turns its reply into a result
 * preview, a print page and an optional email image, while a one-second countdown limits how long
 * the popup stays open. Window_Loaded pauses the navigation timer and builds a ServerRequest from
 * settings and the selected document. It serializes the request on the UI thread and posts it from
 * a thread-pool task. The reply fills BiometricManager, PrinterManager and the saved image files.
 * A refused reply or a failure inside the task goes to the INVALID menu and closes the window.
 * Window_Closing runs whether the countdown, a button or a failure closed the window, and it stops
 * the countdown and restarts the navigation timer.
 */
using NMT.Wpf.Controls;
using Newtonsoft.Json;
using Sunshine_v5.Enums;
using Sunshine_v5.Managers;
using Sunshine_v5.Models;
using Sunshine_v5.Models.Server;
using Sunshine_v5.Statics;
using Sunshine_v5.Utilities;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace Sunshine_v5.Popups
{
    public partial class BiometricPreparePopup : Window
    {
        /// <summary>
        /// Created in the constructor and set to null in Window_Closing, so it exists only while
        /// the window is open.
        /// </summary>
        private DispatcherTimer Timer;

        public BiometricPreparePopup()
        {
            InitializeComponent();

            // Resets the countdown held by PopupManager before the timer starts, so each popup
            // begins from the full maximum and not from where an earlier popup stopped.
            PopupManager.Instance.BiometricPrepareTimerValue = PopupManager.Instance.BiometricPrepareTimerMaximum;

            Timer = new DispatcherTimer();
            Timer.Tick += Timer_Tick;
            Timer.Interval = new TimeSpan(0, 0, 1);
            Timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Counts down to zero and closes on the tick after that. With a maximum of 10, the
            // value reaches 0 at the tenth tick and the eleventh tick closes the window.
            if (PopupManager.Instance.BiometricPrepareTimerValue > 0)
            {
                PopupManager.Instance.BiometricPrepareTimerValue--;
            }
            else
            {
                Close();
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Stopped here whatever closed the window, so the countdown never keeps ticking after
            // it.
            Timer.Stop();
            Timer = null;

            // Window_Loaded paused the navigation timer, and it restarts here from its full
            // maximum instead of resuming where it was paused.
            NavigationManager.Instance.TimerValue = NavigationManager.Instance.TimerMaximum;
            NavigationManager.Instance.TimerActive = true;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Shows the waiting state until a successful server reply swaps these two
            // visibilities.
            BiometricManager.Instance.BiometricResultVisibility = Visibility.Hidden;
            BiometricManager.Instance.BiometricWaitingVisibility = Visibility.Visible;
            NavigationManager.Instance.TimerActive = false;

            // The local server is the default, and only a Bio_Decupe setting of exactly "1" sends
            // the request to the other address.
            bool local = true;
            if (Setting.Instance.GetValue("Bio_Decupe", "AYARLAR") == "1") local = false;

            try
            {
                var request = new ServerRequest();
                request.Model = Setting.Instance.GetValue("Bio_Model", "AYARLAR");
                // Last() throws on an empty Captureds list, which the catch below turns into a log
                // entry and the INVALID menu.
                request.Base64Captured = ImageHelper.ConvertToBase64(CameraManager.Instance.Captureds.Last());

                #region [ Decupeages ]         

                // Each known DecupeCode reads its own setting, which must hold at least four
                // comma-separated values. "a,b,c,d" gives Param1 "a" through Param4 "d", while a
                // setting with three values throws at index 3 and lands in the catch below. A code
                // that matches none of these leaves the four parameters as ServerRequest set them.
                if (DocumentManager.Instance.SelectedDocument.DecupeCode == "BIO") {
                    request.Param1 = Setting.Instance.GetValue("BioSizes", "AYARLAR").Split(',')[0];
                    request.Param2 = Setting.Instance.GetValue("BioSizes", "AYARLAR").Split(',')[1];
                    request.Param3 = Setting.Instance.GetValue("BioSizes", "AYARLAR").Split(',')[2];
                    request.Param4 = Setting.Instance.GetValue("BioSizes", "AYARLAR").Split(',')[3];
                }

                if (DocumentManager.Instance.SelectedDocument.DecupeCode == "VES")
                {
                    request.Param1 = Setting.Instance.GetValue("VesSizes", "AYARLAR").Split(',')[0];
                    request.Param2 = Setting.Instance.GetValue("VesSizes", "AYARLAR").Split(',')[1];
                    request.Param3 = Setting.Instance.GetValue("VesSizes", "AYARLAR").Split(',')[2];
                    request.Param4 = Setting.Instance.GetValue("VesSizes", "AYARLAR").Split(',')[3];
                }


                if (DocumentManager.Instance.SelectedDocument.DecupeCode == "NIST")
                {
                    request.Param1 = Setting.Instance.GetValue("NistSizes", "AYARLAR").Split(',')[0];
                    request.Param2 = Setting.Instance.GetValue("NistSizes", "AYARLAR").Split(',')[1];
                    request.Param3 = Setting.Instance.GetValue("NistSizes", "AYARLAR").Split(',')[2];
                    request.Param4 = Setting.Instance.GetValue("NistSizes", "AYARLAR").Split(',')[3];
                }

                if (DocumentManager.Instance.SelectedDocument.DecupeCode == "SCH28")
                {
                    request.Param1 = Setting.Instance.GetValue("Sch28Sizes", "AYARLAR").Split(',')[0];
                    request.Param2 = Setting.Instance.GetValue("Sch28Sizes", "AYARLAR").Split(',')[1];
                    request.Param3 = Setting.Instance.GetValue("Sch28Sizes", "AYARLAR").Split(',')[2];
                    request.Param4 = Setting.Instance.GetValue("Sch28Sizes", "AYARLAR").Split(',')[3];
                }

                if (DocumentManager.Instance.SelectedDocument.DecupeCode == "SCH")
                {
                    request.Param1 = Setting.Instance.GetValue("SchSizes", "AYARLAR").Split(',')[0];
                    request.Param2 = Setting.Instance.GetValue("SchSizes", "AYARLAR").Split(',')[1];
                    request.Param3 = Setting.Instance.GetValue("SchSizes", "AYARLAR").Split(',')[2];
                    request.Param4 = Setting.Instance.GetValue("SchSizes", "AYARLAR").Split(',')[3];
                }

                if (DocumentManager.Instance.SelectedDocument.DecupeCode == "CA")
                {
                    request.Param1 = Setting.Instance.GetValue("CaSizes", "AYARLAR").Split(',')[0];
                    request.Param2 = Setting.Instance.GetValue("CaSizes", "AYARLAR").Split(',')[1];
                    request.Param3 = Setting.Instance.GetValue("CaSizes", "AYARLAR").Split(',')[2];
                    request.Param4 = Setting.Instance.GetValue("CaSizes", "AYARLAR").Split(',')[3];
                }

                if (DocumentManager.Instance.SelectedDocument.DecupeCode == "IR")
                {
                    request.Param1 = Setting.Instance.GetValue("IrSizes", "AYARLAR").Split(',')[0];
                    request.Param2 = Setting.Instance.GetValue("IrSizes", "AYARLAR").Split(',')[1];
                    request.Param3 = Setting.Instance.GetValue("IrSizes", "AYARLAR").Split(',')[2];
                    request.Param4 = Setting.Instance.GetValue("IrSizes", "AYARLAR").Split(',')[3];
                }

                if (DocumentManager.Instance.SelectedDocument.DecupeCode == "SCH4")
                {
                    request.Param1 = Setting.Instance.GetValue("Sch4Sizes", "AYARLAR").Split(',')[0];
                    request.Param2 = Setting.Instance.GetValue("Sch4Sizes", "AYARLAR").Split(',')[1];
                    request.Param3 = Setting.Instance.GetValue("Sch4Sizes", "AYARLAR").Split(',')[2];
                    request.Param4 = Setting.Instance.GetValue("Sch4Sizes", "AYARLAR").Split(',')[3];
                }

                #endregion 
                
                request.Base64Logo = ImageHelper.ConvertToBase64(NavigationManager.Instance.Logo);
                request.DecupeCode = DocumentManager.Instance.SelectedDocument.DecupeCode;
                // The description is the country code with GetFileNameWithoutExtension dropping
                // any directory part and last extension, then " - ", the DecupeCode, the local
                // time as day.month.year in 24-hour form and the sDevice setting, each of the last
                // two after " | ".
                string loginfo = System.IO.Path.GetFileNameWithoutExtension(CountryManager.Instance.SelectedCountry.CountryCode) + " - " + DocumentManager.Instance.SelectedDocument.DecupeCode + " | " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + " | " + Setting.Instance.GetValue("sDevice", "AYARLAR");
                
                // With Bio_Keyboard set to "1", the barcode is appended after a bare "|", with no
                // spaces, unlike the separators above.
                if (Setting.Instance.GetValue("Bio_Keyboard", "AYARLAR") == "1")
                {
                    loginfo += "|";
                    loginfo += BarcodeManager.Instance.Code;
                }

                request.Description = $"{loginfo}";                


                // Serialized on the UI thread, so the background task only sends this finished
                // string and never reads the request object.
                string json = JsonConvert.SerializeObject(request);
                // Exceptions inside this task, such as a failed post or a reply that does not
                // deserialize, skip the catch below and reach the OnlyOnFaulted continuation. The
                // catch only sees failures that happen while the request is being built.
                Task.Run(async () =>
                {
                    using (var httpClient = new HttpClient())
                    {
                        var httpContent = new StringContent(json, Encoding.UTF8, "application/json");

                        var url = "http://127.0.0.1:7000/velvalin_biometric";
                        if (!local) url = "http://203.0.113.42:7000/velvalin_biometric";

                        var response = await httpClient.PostAsync(url, httpContent);
                        var stream = await response.Content.ReadAsStreamAsync();

                        using (var reader = new StreamReader(stream))
                        using (var jsonReader = new JsonTextReader(reader))
                        {
                            JsonSerializer serializer = new JsonSerializer();
                            // A null result, as from an empty body, makes the Status check throw,
                            // so it also ends in the faulted continuation.
                            var result = serializer.Deserialize<ServerResponse>(jsonReader);
                            if (!result.Status)
                            {
                                // A refused image goes to INVALID, and the popup is closed through
                                // the dispatcher because this code runs on a thread-pool thread.
                                NavigationManager.Instance.Next(MENU_TYPE.INVALID);
                                Dispatcher.Invoke(() => this.Close());

                                return;
                            }

                            // The returned captured image becomes the print source and the face
                            // mesh becomes the shown result. Both are saved to files first and
                            // read back from those files below.
                            var preview = ImageHelper.SaveImage(MenuType.BIOMETRIC, IMAGE_TYPE.PREVIEW, ImageHelper.Base64ToImage(result.Base64Captured));
                            var impression = ImageHelper.SaveImage(MenuType.BIOMETRIC, IMAGE_TYPE.EMAIL, ImageHelper.Base64ToImage(result.Base64FaceMesh));
                            // Stays empty when the server sends no email image, and that empty
                            // path is what PrinterManager.EmailImage receives.
                            var emailImage = string.Empty;
                            if (!string.IsNullOrEmpty(result.Base64Email)) emailImage = ImageHelper.SaveImage(MenuType.BIOMETRIC, IMAGE_TYPE.EMAIL, ImageHelper.Base64ToImage(result.Base64Email));

                            // The loaded file image and its clone are both disposed when this
                            // block ends, so only what ToBitmapImage returns is kept for display.
                            using (var impressionFile = System.Drawing.Image.FromFile(impression))
                            using (Bitmap fileImpression = (Bitmap)impressionFile.Clone())
                            {
                                BiometricManager.Instance.BiometricResult = ImageHelper.ToBitmapImage(fileImpression);
                                BiometricManager.Instance.BiometricResultVisibility = Visibility.Visible;
                                BiometricManager.Instance.BiometricWaitingVisibility = Visibility.Hidden;
                            }

                            using (var previewFile = System.Drawing.Image.FromFile(preview))
                            using (Bitmap filePreview = (Bitmap)previewFile.Clone())
                            {
                                // The preview is centred on a 1200 by 1800 white page using
                                // integer offsets. A 600 by 800 preview lands at (300, 500), and a
                                // preview larger than the page gets negative offsets and is cut at
                                // the edges.
                                Bitmap paper = ImageHelper.WhitePaper(1200, 1800);
                                using (Graphics graphics = Graphics.FromImage(paper))
                                {
                                    graphics.DrawImage(filePreview, (paper.Width - filePreview.Width) / 2, (paper.Height - filePreview.Height) / 2, filePreview.Width, filePreview.Height);
                                }

                                // On success the popup is not closed here; it stays open until the
                                // countdown ends or a button closes it.
                                PrinterManager.Instance.PrintImage = ImageHelper.SaveImage(MenuType.BIOMETRIC, IMAGE_TYPE.PRINT, paper);
                                PrinterManager.Instance.EmailImage = emailImage;
                            }
                        }
                    }
                }).ContinueWith(task =>
                {
                    // The server could not be reached or sent no usable answer: as a refused photo.
                    LogHelper.Instance.Add(new LogModel()
                    {
                        Type = LOG_TYPE.SYSTEM_ERROR,
                        Message = task.Exception.GetBaseException().Message,
                    });

                    NavigationManager.Instance.Next(MENU_TYPE.INVALID);
                    Dispatcher.Invoke(() => this.Close());
                }, TaskContinuationOptions.OnlyOnFaulted);
            }
            catch (Exception Ex)
            {
                // Reached only by failures before the task starts, such as a missing capture or a
                // size setting that is too short. This path goes to INVALID without closing the
                // popup, and the still-running countdown closes it later.
                LogHelper.Instance.Add(new LogModel()
                {
                    Type = LOG_TYPE.SYSTEM_ERROR,
                    Message = Ex.Message,
                });

                NavigationManager.Instance.Next(MENU_TYPE.INVALID);
            }
        }

        private void PulseButton_Click(object sender, RoutedEventArgs e)
        {
            // Sets the shared camera status to ERROR and then closes; Window_Closing still
            // restarts the navigation timer.
            CameraManager.Instance.CameraStatusType = CAMERA_STATUS_TYPE.ERROR;
            Close();
        }

        private void PulseButton_Click_1(object sender, RoutedEventArgs e)
        {
            // Moves to the next menu first and then closes, which restarts the navigation timer in
            // Window_Closing.
            NavigationManager.Instance.Next();
            Close();
        }
    }
}
