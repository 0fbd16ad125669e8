namespace Sytazo.Paint.FlashPlayer
{
    /// <summary>
    /// What Flash saves of itself and restores from: its file, its name and its stage size.
    /// </summary>
    public class FlashSaveInfo
    {
        public Sytazo.Storage.Standard.Uri Source { get; set; }

        public string FlashName { get; set; }

        public double FlashWidth { get; set; }

        public double FlashHeight { get; set; }
    }
}
