/*
 * Builds a QR code image once, when the singleton is first used, and exposes it through the
 * change-notifying Image property. Setting QrStatusType drives the scan flow: WAIT clears
 * CameraManager's captured list and starts a background loop that calls QRService.Check, adds the
 * first returned path that exists on disk, and lets NavigationManager move on, while DEFAULT calls
 * QRService.Delete.
 */
using QRCoder;
using Sunshine_v5.Enums;
using Sunshine_v5.Services;
using Sunshine_v5.Statics;
using Sunshine_v5.Utilities;
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using static Const.Paths;

namespace Sunshine_v5.Managers
{
    public sealed class QRManager : ViewModelBase
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds the instance at most once, on first access,
        /// even when several threads ask at the same time.
        /// </summary>
        public static QRManager Instance { get => lazy.Value; }
        private static readonly Lazy<QRManager> lazy = new Lazy<QRManager>(() => new QRManager());

        private QR_STATUS_TYPE _qrStatusType;
        private int _poll;
        /// <summary>
        /// Write-only, with no equality check: assigning WAIT while already WAIT clears the list
        /// again and starts a fresh poll, and any value other than WAIT or DEFAULT is only stored.
        /// </summary>
        public QR_STATUS_TYPE QrStatusType
        {
            set
            {
                _qrStatusType = value;
                switch (_qrStatusType)
                {
                    case QR_STATUS_TYPE.WAIT:
                        CameraManager.Instance.Captureds.Clear();
                        // Each WAIT starts a poll that runs once per second. It ends after the
                        // first existing file is added and the flow advances, when the status
                        // is no longer WAIT at the next check, or when a later WAIT started its own.
                        int poll = ++_poll;
                        Task.Run(() =>
                        {
                            while (_qrStatusType == QR_STATUS_TYPE.WAIT && poll == _poll)
                            {
                                string qr_result = QRService.Check();
                                // A null result means nothing is ready yet; a path that does not
                                // exist on disk is ignored in the same way, and the loop sleeps
                                // and asks again.
                                if (qr_result != null)
                                    if (File.Exists(qr_result))
                                    {
                                        CameraManager.Instance.Captureds.Add(qr_result);
                                        NavigationManager.Instance.Next();
                                        break;
                                    }
                                Thread.Sleep(1000);
                            }
                        });
                        break;

                    case QR_STATUS_TYPE.DEFAULT:
                        QRService.Delete();
                        break;
                }
            }
        }

        private BitmapImage _image;
        public BitmapImage Image
        {
            get
            {
                return _image;
            }
            set
            {
                if (value == _image)
                    return;
                _image = value;
                OnPropertyChanged("Image");
            }
        }

        private QRManager()
        {
            QRCodeGenerator qrGenerator = new QRCodeGenerator();
            // The encoded text is QRBaseURL followed by the iID value from the AYARLAR section,
            // read only here, at error-correction level Q; GetGraphic(20) draws each module 20
            // pixels wide.
            QRCodeData qrCodeData = qrGenerator.CreateQrCode(QRBaseURL + Setting.Instance.GetValue("iID", "AYARLAR"), QRCodeGenerator.ECCLevel.Q);
            QRCode qrCode = new QRCode(qrCodeData);
            Bitmap qrCodeImage = qrCode.GetGraphic(20);
            Image = ImageHelper.ToBitmapImage(qrCodeImage);
        }
    }
}
