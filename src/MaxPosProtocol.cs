/*
 * Defines integer constants for result codes, register and sale states, payment types and invoice
 * types, plus an interface for driving a cash register. Every interface member except Close and
 * Detail returns an int, and data comes back through out parameters.
 */
namespace MaxKopru
{
    /// <summary>
    /// Result codes leave gaps: 3 and 5 have no named constant. SaleDelayed is grouped with the
    /// payment types but shares the value 4 with no payment constant.
    /// </summary>
    internal static class EcrCodes
    {
        public const int Ok = 0;
        public const int NotInit = 1;
        public const int Conn = 2;
        public const int InvalidArg = 4;
        public const int InvalidEcrState = 6;
        public const int InvalidSaleState = 7;
        public const int InvalidOp = 8;
        public const int NoPaper = 9;

        // ECR.state
        public const int SInit = 0, SIdle = 1, SNotUsable = 2, SError = 3, SLogin = 4,
            SSale = 5, SSaleInvoice = 6, SMain = 7, SReports = 8, SZRequired = 9,
            SMerchantSlip = 10, SCardCancel = 13;

        // ECR.saleState
        public const int PIdle = 0, PInput = 1, PCancelSale = 3, PCard = 6, PFinal = 15;

        // ödeme tipleri
        public const int PayCard = 0, PayCash = 1, PayMeal = 2, PayTransfer = 6,
            SaleDelayed = 4;

        // fatura türleri
        public const int InvPaper = 0, InvE = 1, InvArchive = 2;
    }

    internal interface IElectronicCashRegister
    {
        int Connect(uint appNo, string serial, string ip, ushort port, uint timeoutMs);
        void Close();
        int State(out int ecr, out int sale);
        int Login();
        int BlockKeys();
        int UnblockKeys();
        int Section(byte no, out string name, out long rate);
        int StartSale(bool invoice);
        int AddItem(string name, ulong unitPrice, uint multiplier, ulong discount,
            byte section);
        /// <summary>
        /// The z and no values returned here have the same types as the inputs to ReceiptTotals.
        /// </summary>
        int SaleReceipt(out uint z, out uint no);
        int SalePaid(out ulong paid);
        int SetSaleType(int type);
        int AddPayment(int type, ulong amount);
        int EndSale(int type);
        int EndReturn(int type);
        int EndInvoice(int invoiceType, bool taxNo, string customerNo, string invoiceNo);
        int ReceiptTotals(uint z, uint no, out ulong total, out ulong paid);
        int CancelSale();
        int ZReport();
        /// <summary>
        /// The z returned here has the type that ZText takes.
        /// </summary>
        int CurrentZ(out uint z);
        int ZText(uint z, out string text);
        string Detail();
    }
}
