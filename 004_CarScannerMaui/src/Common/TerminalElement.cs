namespace CarScannerMaui.Common
{
    /// <summary>
    /// Both properties are write-only. Their values are kept in private fields that nothing shown
    /// reads.
    /// </summary>
    public class TerminalElement
    {
        TerminalElementTypes _elementType;

        public TerminalElementTypes ElementType
        {
            set
            {
                _elementType = value;
            }
        }
        string _text;
		
        public string Text
        {
            set
            {
                _text = value;
            }
        }


        public bool LineFinished;
    }
}
