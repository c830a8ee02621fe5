// Stand-in for the camera maker's SDK and its .NET wrapper (vendor code, not available here).
// It offers what the kiosk's CameraManager calls: find the camera, open a session, set
// properties, take a photo and download it. No camera is attached here, so the one camera it
// lists keeps its settings in memory and its photo is a blank white placeholder JPEG.
using EOSDigital.SDK;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace EOSDigital.API
{
    public delegate void DownloadHandler(Camera sender, DownloadInfo Info);

    /// <summary>
    /// A photo waiting in the camera. FileName may be changed before DownloadFile.
    /// </summary>
    public class DownloadInfo
    {
        public string FileName { get; set; }
    }

    public class CanonAPI
    {
        public List<Camera> GetCameraList()
        {
            return new List<Camera> { new Camera() };
        }
    }

    public class Camera : IDisposable
    {
        private readonly Dictionary<PropertyID, int> settings = new Dictionary<PropertyID, int>();
        private int shotCount = 0;
        private bool sessionOpen;

        /// <summary>
        /// Raised once per photo taken, when it is ready to download.
        /// </summary>
        public event DownloadHandler DownloadReady;

        public void OpenSession()
        {
            sessionOpen = true;
        }

        public void SetSetting(PropertyID propID, int value)
        {
            CheckSession();
            settings[propID] = value;
        }

        public void TakePhoto()
        {
            CheckSession();
            shotCount++;
            DownloadReady?.Invoke(this, new DownloadInfo { FileName = "IMG_" + shotCount.ToString("D4") + ".JPG" });
        }

        /// <summary>
        /// Writes the photo into directory under info.FileName and returns its path.
        /// </summary>
        public string DownloadFile(DownloadInfo info, string directory)
        {
            CheckSession();
            Directory.CreateDirectory(directory);
            string path = Path.Combine(directory, info.FileName);
            using (Bitmap bmp = new Bitmap(1800, 1200))
            {
                using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.White);
                bmp.Save(path, ImageFormat.Jpeg);
            }
            return path;
        }

        public void Dispose()
        {
            sessionOpen = false;
        }

        private void CheckSession()
        {
            if (!sessionOpen) throw new InvalidOperationException("Camera session is not open");
        }
    }
}
