namespace GBasicCS
{
    /// <summary>
    /// How a text field is drawn by PrintContext.PrintTextDirect: font, size in millimetres
    /// and rotation in degrees (0, 90, 180, 270).
    /// </summary>
    public class PrintTextParam
    {
        public string FontName = "Arial";
        public float FontHeight;
        public float FontWidth;
        public bool Bold;
        public int Rotation;
    }
}
