/*
 * Converts an amount written in Turkish number format into a decimal, accepting surrounding
 * whitespace, a leading or trailing sign, thousands separators and a currency symbol.
 */
namespace TransferLibrary
{
    public partial class tOrient
    {
        private decimal primDuzenle(string deger)
        {
            decimal deger_out;
            System.Globalization.NumberStyles styles = System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowTrailingSign | System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands | System.Globalization.NumberStyles.AllowCurrencySymbol;
            // In tr-TR the comma is the decimal separator and the period groups thousands, so
            // "1.234,56" parses as 1234.56.
            System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.CreateSpecificCulture("tr-TR");
            // The TryParse result is ignored, so null or unparseable input returns 0.
            decimal.TryParse(deger, styles, provider, out deger_out);
            return deger_out;
        }

    }
}
