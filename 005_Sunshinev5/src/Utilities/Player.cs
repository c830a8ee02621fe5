using Sunshine_v5.Enums;
using Sunshine_v5.Managers;
using System.Media;

namespace Sunshine_v5.Utilities
{
    /// <summary>
    /// Plays the kiosk's sounds without waiting for them to end. The spoken prompts exist in
    /// Turkish and English: Turkish is played while TR is the selected language, English otherwise.
    /// </summary>
    public static class Player
    {
        public static void Play(SOUND_TYPE type)
        {
            string path = Const.Paths.ClickSoundPath;

            if (type != SOUND_TYPE.CLICK)
            {
                bool tr = LanguageManager.Instance.SelectedLanguage?.Name == "TR";

                if (type == SOUND_TYPE.CASH) path = tr ? Const.Paths.CashTRPath : Const.Paths.CashENPath;
                if (type == SOUND_TYPE.BARCODE) path = tr ? Const.Paths.BarcodeTRPath : Const.Paths.BarcodeENPath;
                if (type == SOUND_TYPE.CAMERA) path = tr ? Const.Paths.CameraTRPath : Const.Paths.CameraENPath;
            }

            new SoundPlayer(path).Play();
        }
    }
}
