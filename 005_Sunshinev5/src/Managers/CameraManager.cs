using EOSDigital.API;
using EOSDigital.SDK;
using Sunshine_v5.Enums;
using Sunshine_v5.Models;
using Sunshine_v5.Statics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Sunshine_v5.Managers
{
    /// <summary>
    /// Singleton over the camera. Init finds and opens it; TakePhoto shoots and downloads each
    /// photo into Captureds, in order taken.
    /// </summary>
    public sealed class CameraManager : ViewModelBase
    {
        private static readonly Lazy<CameraManager> lazy = new Lazy<CameraManager>(() => new CameraManager());
        public static CameraManager Instance => lazy.Value;

        private CameraManager() { }

        private CanonAPI API { get; set; }

        /// <summary>
        /// Paths of the photos of the current sale. Whoever starts a new sale clears it.
        /// </summary>
        public List<string> Captureds { get; set; } = new List<string>();

        private TemplateModel _selectedTemplate;
        public TemplateModel SelectedTemplate { get => _selectedTemplate; set { if (value == _selectedTemplate) return; _selectedTemplate = value; OnPropertyChanged(); } }

        /// <summary>
        /// The open camera, or null while none is found or after a failure.
        /// </summary>
        private Camera _mainCamera;
        public Camera MainCamera { get => _mainCamera; set { if (value == _mainCamera) return; _mainCamera = value; OnPropertyChanged(); } }

        private CAMERA_STATUS_TYPE _cameraStatusType;
        public CAMERA_STATUS_TYPE CameraStatusType { get => _cameraStatusType; set { if (value == _cameraStatusType) return; _cameraStatusType = value; OnPropertyChanged(); } }

        /// <summary>
        /// Opens the first camera listed and applies the AYARLAR metering mode (MeteringModes) and
        /// exposure compensation (ExpMode) when they name a known value. Ends in CONNECTED, or in
        /// ERROR with a suspending CAMERA_ERROR log and MainCamera null. Calling it again reopens.
        /// </summary>
        public bool Init()
        {
            try
            {
                CameraStatusType = CAMERA_STATUS_TYPE.LOAD;
                MainCamera?.Dispose();
                MainCamera = null;
                if (API == null) API = new CanonAPI();

                Camera camera = API.GetCameraList().FirstOrDefault();
                if (camera == null) throw new Exception("Camera not found");
                camera.OpenSession();

                CameraValue metering = MeteringModeValues.GetValue(Setting.Instance.GetValue("MeteringModes", "AYARLAR"));
                if (metering != null) camera.SetSetting(PropertyID.MeteringMode, metering.IntValue);
                CameraValue expComp = ExpCompValues.GetValue(Setting.Instance.GetValue("ExpMode", "AYARLAR"));
                if (expComp != null) camera.SetSetting(PropertyID.ExposureCompensation, expComp.IntValue);

                MainCamera = camera;
                CameraStatusType = CAMERA_STATUS_TYPE.CONNECTED;
                return true;
            }
            catch (Exception ex)
            {
                MainCamera = null;
                CameraStatusType = CAMERA_STATUS_TYPE.ERROR;
                LogHelper.Instance.Add(new LogModel { Type = LOG_TYPE.CAMERA_ERROR, Message = "Camera: " + ex.Message, Suspend = true, Telegram = true });
                return false;
            }
        }

        /// <summary>
        /// Shoots, waits up to 10 s for the download into Paths.LogCameraCapturedFolder, adds the
        /// file to Captureds and returns its path. Blocks, so call it off the UI thread. On failure
        /// it logs CAMERA_ERROR, sets ERROR and returns null.
        /// </summary>
        public string TakePhoto()
        {
            Camera camera = MainCamera;
            string path = null;
            DownloadHandler handler = null;
            try
            {
                if (camera == null) throw new Exception("No camera");
                CameraStatusType = CAMERA_STATUS_TYPE.CAPTURING;

                // Not disposed: a download that ends after the timeout still sets it.
                ManualResetEventSlim downloaded = new ManualResetEventSlim(false);
                handler = (sender, info) =>
                {
                    try
                    {
                        info.FileName = DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss-fff") + ".jpg";
                        path = sender.DownloadFile(info, Const.Paths.LogCameraCapturedFolder);
                    }
                    finally { downloaded.Set(); }
                };
                camera.DownloadReady += handler;
                camera.TakePhoto();
                if (!downloaded.Wait(10000)) throw new TimeoutException("Photo download timed out");
                if (path == null) throw new Exception("Photo download failed");

                Captureds.Add(path);
                CameraStatusType = CAMERA_STATUS_TYPE.CONNECTED;
                return path;
            }
            catch (Exception ex)
            {
                CameraStatusType = CAMERA_STATUS_TYPE.ERROR;
                LogHelper.Instance.Add(new LogModel { Type = LOG_TYPE.CAMERA_ERROR, Message = "Camera: " + ex.Message, Suspend = true, Telegram = true });
                return null;
            }
            finally
            {
                if (camera != null && handler != null) camera.DownloadReady -= handler;
            }
        }
    }
}
