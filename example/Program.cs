using System;
using MaxKopru;

IElectronicCashRegister register = new StandInRegister();
register.Connect(1, "STANDIN0001", "127.0.0.1", 4444, 5000);
register.Login();
register.StartSale(false);
register.AddItem("Bread", 1250, 2, 0, 1);
register.AddItem("Milk", 2990, 1, 240, 1);
register.AddPayment(EcrCodes.PayCash, 5500);
register.SaleReceipt(out uint z, out uint no);
register.EndSale(EcrCodes.PayCash);
// Expect total 5250 (1250×2 + 2990 − 240) and paid 5500.
register.ReceiptTotals(z, no, out ulong total, out ulong paid);
Console.WriteLine($"Z {z}, receipt {no}: total {total}, paid {paid}");
register.ZReport();
register.ZText(z, out string text);
Console.WriteLine(text);
register.Close();
