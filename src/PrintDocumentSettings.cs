/*
 * Holds the settings for text printed on each page: header text, footer text, page number and
 * print date, each with a font and a color, and the last two with placement and alignment. The
 * attributes give each property an Italian label, category and description for display in a
 * property grid. The constructor fills every value through SetDefaults. FormatDateTime turns a
 * time into the text shown for the print date. Dispose releases the one default font that
 * SetDefaults shares among all four font properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace Norrarel
{
	/// <summary>
	/// PrintDocumentSettings contiene le impostazioni da applicare al documento di stampa.
	/// </summary>
    [DefaultProperty("Stampante selezionata")]
    public sealed class PrintDocumentSettings : IDisposable
    {
        // categories
        private const string catPrinter			 = "Stampante selezionata";
        private const string catPrinterProperties = "Dettagli stampante";
        private const string catDocument			= "Documento";
        private const string catPageMargins		 = "Margini della pagina";
        private const string catPageRange		 = "Intervallo pagine";
        private const string catPaper			 = "Carta";
        private const string catDocumentText		= "Testo a testa di pagina";
        private const string catDocumentText2	   = "Testo a pie di pagina";
        private const string catTextPageNumber	  = "Numerazione di pagina";
        private const string catTextPrintDate		= "Ora e data di stampa";

		/// <summary>
		/// Costruttore di default
		/// </summary>
        public PrintDocumentSettings()
        {
            // SetDefaults reads _font, which its field initializer has already created before this
            // body runs, so every font property starts non-null.
            this.SetDefaults();
        }

		/// <summary>
		/// Definisce i valori di default
		/// </summary>
        public void SetDefaults()
        {
            // All four font properties receive the same _font instance, not copies, so after
            // Dispose they point at a released font; a font assigned later through a property
            // replaces only that one reference and is not released by Dispose.
            HeaderText = "Documento Norrarel"; HeaderFont = _font; HeaderColor = Color.Black;
            FooterText = "Documento Norrarel"; FooterFont = _font; FooterColor = Color.Black;
            // The page number goes to the bottom right and the date to the bottom left, so both
            // share the lower edge from opposite ends. The DefaultValue attributes on the
            // properties set nothing themselves; a new instance starts only with the values
            // assigned here.
            PageNumberPlacement = TextPlacement.Inferiore; PageNumberAlignment = TextAlignment.Destra; 
            PageNumberFont = _font; PageNumberColor = Color.Black;
            DatePlacement = TextPlacement.Inferiore; DateAlignment = TextAlignment.Sinistra; 
            DateFont = _font; DateColor = Color.Black;
        }
        #region private data --------
        // Document Text
        string _headerText;
        Font _headerFont;
        Color _headerColor;
        string _footerText;
        Font _footerFont;
        Color _footerColor;
        //
        TextPlacement _pagenrPlacement;
        TextAlignment _pagenrAlignment;
        Font _pagenrFont;
        Color _pagenrColor;
        //
        TextPlacement _datePlacement;
        TextAlignment _dateAlignment;
        Font _dateFont;
        Color _dateColor;
        /// <summary>
        /// Created once per instance by its field initializer and owned by this object; SetDefaults
        /// hands it to the font properties and Dispose(bool) releases it.
        /// </summary>
        Font _font = new Font("Arial", 10, FontStyle.Regular);
        #endregion

        // Document test -----------
        [DisplayName("Testo in testa pagina")]
        [DefaultValue("Documento")]
        [CategoryAttribute(catDocumentText)]
        [Description("Testo inserito in testa pagina (nome progetto o documento)")]
        public string HeaderText { get { return _headerText; } set { _headerText = value; } }

        [DescriptionAttribute("Caratttere del testo a testa pagina")]
        [DisplayName("Carattere")]
        [CategoryAttribute(catDocumentText)]
        public Font HeaderFont { get { return _headerFont; } set { _headerFont = value; } }

        [CategoryAttribute(catDocumentText)]
        [DisplayName("Colore")]
        [DescriptionAttribute("Colore del testo a testa pagina.")]
        public Color HeaderColor { get { return _headerColor; } set { _headerColor = value; } }

        //----------- Document number –-----------
        [DisplayName("Posizionamento")]
        [DefaultValue(TextPlacement.Inferiore)]
        [CategoryAttribute(catTextPageNumber)]
        [DescriptionAttribute("Posizione della numerazione delle gaine")]
        public TextPlacement PageNumberPlacement { get { return _pagenrPlacement; } set { _pagenrPlacement = value; } }

        [DescriptionAttribute("Allineamento della numerazione delle pagine")]
        [DisplayName("Allineamento")]
        [DefaultValue(TextAlignment.Sinistra)]
        [CategoryAttribute(catTextPageNumber)]
        public TextAlignment PageNumberAlignment { get { return _pagenrAlignment; } set { _pagenrAlignment = value; } }

        [DescriptionAttribute("Carattere numerazione delle pagine")]
        [DisplayName("Carattere")]
        [DefaultValue("Arial")]
        [CategoryAttribute(catTextPageNumber)]
        public Font PageNumberFont { get { return _pagenrFont; } set { _pagenrFont = value; } }

        [DescriptionAttribute("Colore della numerazione delle pagine")]
        [DisplayName("Colore")]
        [CategoryAttribute(catTextPageNumber)]
        public Color PageNumberColor { get { return _pagenrColor; } set { _pagenrColor = value; } }

        //----------- Document date/time –-----------
        [DescriptionAttribute("Posizione della data")]
        [DisplayName("Posizione")]
        [DefaultValue(TextPlacement.Inferiore)]
        [CategoryAttribute(catTextPrintDate)]
        public TextPlacement DatePlacement { get { return _datePlacement; } set { _datePlacement = value; } }

        [DescriptionAttribute("Allineamento della data")]
        [DefaultValue(TextAlignment.Sinistra)]
        [DisplayName("Allineamento")]
        [CategoryAttribute(catTextPrintDate)]
        public TextAlignment DateAlignment { get { return _dateAlignment; } set { _dateAlignment = value; } }

        [DescriptionAttribute("Carattere della data")]
        [DefaultValue("Arial")]
        [DisplayName("Carattere")]
        [CategoryAttribute(catTextPrintDate)]
        public Font DateFont { get { return _dateFont; } set { _dateFont = value; } }

        [DescriptionAttribute("Colore della data")]
        [DisplayName("Colore")]
        [CategoryAttribute(catTextPrintDate)]
        public Color DateColor { get { return _dateColor; } set { _dateColor = value; } }

        //----------- Document info –-----------
        [DescriptionAttribute("Testo a pie di pagina")]
        [DisplayName("Testo a pie di pagina")]
        [DefaultValue("")]
        [CategoryAttribute(catDocumentText2)]
        public string FooterText { get { return _footerText; } set { _footerText = value; } }

        [DescriptionAttribute("Carattere del testo a pie di pagina")]
        [DefaultValue("Arial")]
        [DisplayName("Carattere")]
        [CategoryAttribute(catDocumentText2)]
        public Font FooterFont { get { return _footerFont; } set { _footerFont = value; } }

        [DescriptionAttribute("Colore del testo a pie di pagina")]
        [DisplayName("Colore")]
        [CategoryAttribute(catDocumentText2)]
        public Color FooterColor { get { return _footerColor; } set { _footerColor = value; } }


		/// <summary>
		/// Formatta la data
		/// </summary>
		/// <param name="dateTime">Data</param>
		/// <returns>Stringa in formato testo italiano</returns>
        public string FormatDateTime(DateTime dateTime)
        {
            // Builds day-month-year hours:minutes using the Italian month name from GetDtgMonth,
            // so day 5, month 3, hour 9, minute 7 give "05-Marzo-" followed by the year and "
            // 09:07". D2 pads day, hour and minute to two digits; on the year it only sets a
            // minimum width, so a four-digit year prints unchanged. Hour is on the 24-hour clock.
            string s = string.Format("{0:D2}", dateTime.Day) + "-" + GetDtgMonth(dateTime.Month) + "-" + string.Format("{0:D2}", dateTime.Year) + " " + string.Format("{0:D2}", dateTime.Hour) + ":" + string.Format("{0:D2}", dateTime.Minute);
            return s;
        }
		/// <summary>
		/// Restituisce il mese in formato testuale italiano
		/// </summary>
		/// <param name="month">Mese numerico</param>
		/// <returns>Stringa rappresentante il mese in testo italiano</returns>
        private static string GetDtgMonth(int month)
        {
            // Starting empty means a month outside 1 to 12 returns an empty string rather than
            // throwing; a DateTime's Month is always within that range, so calls from
            // FormatDateTime never reach that case.
            string text = string.Empty;
            switch (month)
            {
                case 1: text = "Gennaio"; break;
                case 2: text = "Febbraio"; break;
                case 3: text = "Marzo"; break;
                case 4: text = "Aprile"; break;
                case 5: text = "Maggio"; break;
                case 6: text = "Giugno"; break;
                case 7: text = "Luglio"; break;
                case 8: text = "Agosto"; break;
                case 9: text = "Settembre"; break;
                case 10: text = "Ottobre"; break;
                case 11: text = "Novembre"; break;
                case 12: text = "Dicembre"; break;
            }
            return text;
        }
        #region IDisposable Members
        public void Dispose()
        {
            // Releases resources, then SuppressFinalize tells the runtime to skip finalization for
            // this object.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        private void Dispose(bool disposing)
        {
            // Only the managed path releases anything: the shared default font, which HeaderFont,
            // FooterFont, PageNumberFont or DateFont may still reference.
            if (disposing)
            {
                _font.Dispose();
            }
        }
        #endregion
    }
}
