namespace CarScannerMaui.Common
{
    /// <summary>One line of the terminal: its kind and text (the terminal list shows them).</summary>
    public class TerminalElement
    {
        TerminalElementTypes _elementType;

        public TerminalElementTypes ElementType
        {
            get => _elementType;
            set
            {
                _elementType = value;
            }
        }
        string _text;
		
        public string Text
        {
            get => _text;
            set
            {
                _text = value;
            }
        }


        public bool LineFinished;
    }
}
