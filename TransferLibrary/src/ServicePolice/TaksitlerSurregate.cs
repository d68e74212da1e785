/*
 * One installment of a PoliceSurrogate: a number, a due date, an amount and its TL value, the
 * amounts paid and collected, and three flags.
 */
using System;

namespace TransferLibrary.ServicePolice
{
    // Bir policenin taksiti; PoliceSurrogate.Taksit listesinde gider.
    public class TaksitlerSurregate
    {
        public int TaksitNo { get; set; }
        public DateTime Tarih { get; set; }
        public decimal Tutar { get; set; }
        public decimal TutarTL { get; set; }
        public decimal OdenenTutar { get; set; }
        public decimal AlinanTutar { get; set; }
        public bool SanalPos { get; set; }
        public bool isPolice { get; set; }
        public bool isSirket { get; set; }
    }
}
