// Stands in for the cash register device: it keeps the register's state in memory.
using System.Collections.Generic;

namespace MaxKopru
{
    internal class StandInRegister : IElectronicCashRegister
    {
        private readonly Dictionary<(uint Z, uint No), (ulong Total, ulong Paid)> receipts = new();
        private string serial = "";
        private int ecrState = EcrCodes.SInit, saleState = EcrCodes.PIdle;
        private uint currentZ = 1, receiptNo;
        private ulong saleTotal, salePaid;

        public int Connect(uint appNo, string serial, string ip, ushort port, uint timeoutMs)
        {
            this.serial = serial;
            ecrState = EcrCodes.SLogin;
            return EcrCodes.Ok;
        }

        public void Close() => ecrState = EcrCodes.SInit;

        public int State(out int ecr, out int sale)
        {
            ecr = ecrState;
            sale = saleState;
            return EcrCodes.Ok;
        }

        public int Login() { ecrState = EcrCodes.SMain; return EcrCodes.Ok; }
        public int BlockKeys() => EcrCodes.Ok;
        public int UnblockKeys() => EcrCodes.Ok;

        public int Section(byte no, out string name, out long rate)
        {
            name = "Section " + no;
            rate = 20;
            return no >= 1 && no <= 8 ? EcrCodes.Ok : EcrCodes.InvalidArg;
        }

        public int StartSale(bool invoice)
        {
            receiptNo++;
            saleTotal = salePaid = 0;
            ecrState = invoice ? EcrCodes.SSaleInvoice : EcrCodes.SSale;
            saleState = EcrCodes.PInput;
            return EcrCodes.Ok;
        }

        public int AddItem(string name, ulong unitPrice, uint multiplier, ulong discount,
            byte section)
        {
            if (saleState != EcrCodes.PInput)
                return EcrCodes.InvalidSaleState;
            if (string.IsNullOrEmpty(name))
                return EcrCodes.InvalidArg;
            saleTotal += unitPrice * multiplier - discount;
            return EcrCodes.Ok;
        }

        public int SaleReceipt(out uint z, out uint no)
        {
            z = currentZ;
            no = receiptNo;
            return EcrCodes.Ok;
        }

        public int SalePaid(out ulong paid) { paid = salePaid; return EcrCodes.Ok; }
        public int SetSaleType(int type) => EcrCodes.Ok;
        public int AddPayment(int type, ulong amount) { salePaid += amount; return EcrCodes.Ok; }
        public int EndSale(int type) => EndReceipt();
        public int EndReturn(int type) => EndReceipt();

        public int EndInvoice(int invoiceType, bool taxNo, string customerNo, string invoiceNo) =>
            EndReceipt();

        private int EndReceipt()
        {
            receipts[(currentZ, receiptNo)] = (saleTotal, salePaid);
            return CancelSale();
        }

        public int ReceiptTotals(uint z, uint no, out ulong total, out ulong paid)
        {
            bool found = receipts.TryGetValue((z, no), out var receipt);
            total = receipt.Total;
            paid = receipt.Paid;
            return found ? EcrCodes.Ok : EcrCodes.InvalidArg;
        }

        public int CancelSale()
        {
            ecrState = EcrCodes.SMain;
            saleState = EcrCodes.PIdle;
            return EcrCodes.Ok;
        }

        public int ZReport()
        {
            currentZ++;
            receiptNo = 0;
            return EcrCodes.Ok;
        }

        public int CurrentZ(out uint z) { z = currentZ; return EcrCodes.Ok; }

        public int ZText(uint z, out string text)
        {
            ulong total = 0;
            foreach (var receipt in receipts)
                if (receipt.Key.Z == z)
                    total += receipt.Value.Total;
            text = $"Z {z}: receipts total {total}";
            return z >= 1 && z < currentZ ? EcrCodes.Ok : EcrCodes.InvalidArg;
        }

        public string Detail() => serial;
    }
}
