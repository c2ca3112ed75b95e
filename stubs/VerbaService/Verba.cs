// Stand-in for Verba's own API (the COM library VerbaService, by Jalridor), which cannot be had.
// It keeps, in memory, the clients, items, taxes and documents of each database name it is given,
// assigns codes and ids, computes the documents' totals, records payments as receipts, writes a plain
// one-page PDF of a document (instead of Verba's renderer) and keeps each email sent as a .eml file
// in <temp>/VerbaService/mail. Item pictures are kept as files in <temp>/VerbaService/<database>/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;

namespace VerbaService
{
    internal class Base
    {
        private static readonly Dictionary<string, Base> mBases = new Dictionary<string, Base>(StringComparer.OrdinalIgnoreCase);

        public readonly string Name;
        public readonly List<cClient> Clients = new List<cClient>();
        public readonly List<cItem> Items = new List<cItem>();
        public readonly List<cTax> Taxes = new List<cTax>();
        public readonly List<cInvoice> Docs = new List<cInvoice>();
        private readonly Dictionary<string, int> mCounters = new Dictionary<string, int>();

        private Base(string name)
        {
            Name = name;
            Taxes.Add(new cTax { Id = "1", TaxName = "IVA23", TaxValue = 23, TaxRegion = "PT", TaxDefault = "1" });
            Taxes.Add(new cTax { Id = "2", TaxName = "IVA13", TaxValue = 13, TaxRegion = "PT" });
            Taxes.Add(new cTax { Id = "3", TaxName = "IVA6", TaxValue = 6, TaxRegion = "PT" });
            Taxes.Add(new cTax { Id = "4", TaxName = "Isento", TaxValue = 0, TaxRegion = "PT" });
            mCounters["tax"] = 4;
        }

        public static Base Open(string database)
        {
            lock (mBases)
            {
                Base b;
                if (!mBases.TryGetValue(database ?? "", out b))
                {
                    b = new Base(database ?? "");
                    mBases[b.Name] = b;
                }
                return b;
            }
        }

        public string Next(string counter)
        {
            int n;
            mCounters.TryGetValue(counter, out n);
            mCounters[counter] = ++n;
            return n.ToString();
        }

        public string Folder
        {
            get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "VerbaService", Name)).FullName; }
        }

        // The stored tax with the id of the one given, else the one given.
        public cTax Tax(cTax tax)
        {
            cTax t = Taxes.FirstOrDefault(x => x.Id == tax.Id && x.Id.Length > 0);
            return t == null ? tax : Copy(t);
        }

        public static T Error<T>(T record, string message) where T : class
        {
            typeof(T).GetField("int_Error").SetValue(record, true);
            typeof(T).GetField("int_ErrorDesc").SetValue(record, message);
            return record;
        }

        public static T Copy<T>(T record) where T : class, new()
        {
            T copy = new T();
            foreach (System.Reflection.FieldInfo f in typeof(T).GetFields())
            {
                f.SetValue(copy, f.GetValue(record));
            }
            return copy;
        }
    }

    public class Clientes
    {
        private const string Keep = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";

        public cClient Clients_Create(string Server, string Login, string Password, string Database, ref cClient Client)
        {
            Base b = Base.Open(Database);
            lock (b)
            {
                if (string.IsNullOrWhiteSpace(Client.ClientName))
                {
                    return Base.Error(Client, "O nome do cliente é obrigatório!");
                }
                cClient c = Base.Copy(Client);
                c.Code = b.Next("client");
                b.Clients.Add(c);
                return Base.Copy(c);
            }
        }

        public cClient Clients_Update(string Server, string Login, string Password, string Database, cClient Client)
        {
            Base b = Base.Open(Database);
            lock (b)
            {
                cClient c = b.Clients.FirstOrDefault(x => x.Code == Client.Code);
                if (c == null)
                {
                    return Base.Error(Client, "O cliente não existe!");
                }
                foreach (System.Reflection.FieldInfo f in typeof(cClient).GetFields().Where(x => x.FieldType == typeof(string)))
                {
                    string value = (string)f.GetValue(Client);
                    if (value != null && value != Keep && !(f.Name == "ClientName" && value.Trim().Length == 0))
                    {
                        f.SetValue(c, value);
                    }
                }
                return Base.Copy(c);
            }
        }

        public cClient getClientByID(string Server, string Login, string Password, string Database, string ID)
        {
            Base b = Base.Open(Database);
            lock (b)
            {
                cClient c = b.Clients.FirstOrDefault(x => x.Code == ID);
                return c == null ? Base.Error(new cClient(), "O cliente não existe!") : Base.Copy(c);
            }
        }

        public cClient getClientByName(string Server, string Login, string Password, string Database, string Name)
        {
            Base b = Base.Open(Database);
            lock (b)
            {
                cClient c = b.Clients.FirstOrDefault(x => x.ClientName.Equals((Name ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
                return c == null ? Base.Error(new cClient(), "O cliente não existe!") : Base.Copy(c);
            }
        }

        public Array Clients_ListAll(ref string Server, ref string Login, ref string Password, ref string Database)
        {
            Base b = Base.Open(Database);
            lock (b)
            {
                return b.Clients.Select(Base.Copy).ToArray();
            }
        }

        public Array Clients_Countries(string Server, string Login, string Password, string Database)
        {
            return new[] { new cTable { Code = "PT", Description = "Portugal" }, new cTable { Code = "ES", Description = "Espanha" },
                new cTable { Code = "FR", Description = "França" }, new cTable { Code = "GB", Description = "Reino Unido" },
                new cTable { Code = "BR", Description = "Brasil" }, new cTable { Code = "AO", Description = "Angola" } };
        }
    }

    public class Iva
    {
        public cTax Tax_Create(string Server, string Login, string Password, string Database, string Options, cTax Tax)
        {
            Base b = Base.Open(Database);
            lock (b)
            {
                if (string.IsNullOrWhiteSpace(Tax.TaxName))
                {
                    return Base.Error(Tax, "O nome do imposto é obrigatório!");
                }
                cTax t = Base.Copy(Tax);
                t.Id = b.Next("tax");
                b.Taxes.Add(t);
                return Base.Copy(t);
            }
        }

        public cTax getTaxByCodigo(string Server, string Login, string Password, string Database, string Codigo)
        {
            Base b = Base.Open(Database);
            lock (b)
            {
                cTax t = b.Taxes.FirstOrDefault(x => x.Id == Codigo);
                return t == null ? Base.Error(new cTax(), "O imposto não existe!") : Base.Copy(t);
            }
        }

        public Array Tax_ListAll(string Server, string Login, string Password, string Database)
        {
            Base b = Base.Open(Database);
            lock (b)
            {
                return b.Taxes.Select(Base.Copy).ToArray();
            }
        }

        public Array Tax_ExemptionReasons(string Server, string Login, string Password, string Database)
        {
            return new[] { new cTable { Code = "M01", Description = "Artigo 16.º, n.º 6 do CIVA" },
                new cTable { Code = "M07", Description = "Isento artigo 9.º do CIVA" },
                new cTable { Code = "M10", Description = "IVA - regime de isenção" },
                new cTable { Code = "M16", Description = "Isento artigo 14.º do RITI" } };
        }
    }

    public class Produtos
    {
        public cItem Items_Create(string Server, string Login, string Password, string Database, cItem Item)
        {
            Base b = Base.Open(Database);
            lock (b)
            {
                if (string.IsNullOrWhiteSpace(Item.ProductName))
                {
                    return Base.Error(Item, "O nome do artigo é obrigatório!");
                }
                if (b.Items.Any(x => x.Id == Item.Id))
                {
                    return Base.Error(Item, "Já existe um artigo com esse código!");
                }
                cItem i = Base.Copy(Item);
                i.Tax = b.Tax(i.Tax);
                if (string.IsNullOrWhiteSpace(i.Id))
                {
                    i.Id = b.Next("item");
                }
                b.Items.Add(i);
                return Base.Copy(i);
            }
        }

        public cItem Items_getItemByID(string Server, string Login, string Password, string Database, string ID)
        {
            Base b = Base.Open(Database);
            lock (b)
            {
                cItem i = b.Items.FirstOrDefault(x => x.Id == ID);
                return i == null ? Base.Error(new cItem(), "O artigo não existe!") : Base.Copy(i);
            }
        }

        public cItem Items_Update(string Server, string Login, string Password, string Database, cItem Item)
        {
            Base b = Base.Open(Database);
            lock (b)
            {
                int idx = b.Items.FindIndex(x => x.Id == Item.Id);
                if (idx < 0)
                {
                    return Base.Error(Item, "O artigo não existe!");
                }
                if (string.IsNullOrWhiteSpace(Item.ProductName))
                {
                    return Base.Error(Item, "O nome do artigo é obrigatório!");
                }
                Item.Tax = b.Tax(Item.Tax);
                b.Items[idx] = Base.Copy(Item);
                return Base.Copy(Item);
            }
        }

        public string Items_Delete(string Server, string Login, string Password, string Database, string ID)
        {
            Base b = Base.Open(Database);
            lock (b)
            {
                if (b.Items.RemoveAll(x => x.Id == ID) == 0)
                {
                    return "422O artigo não existe!";
                }
                File.Delete(Path.Combine(b.Folder, ID + ".jpg"));
                return "ok";
            }
        }

        public Array Items_ListAll(string Server, string Login, string Password, string Database)
        {
            Base b = Base.Open(Database);
            lock (b)
            {
                return b.Items.Select(Base.Copy).ToArray();
            }
        }

        public string Items_UpdatePic(string Server, string Login, string Password, string Database, string ID, string FileName)
        {
            Base b = Base.Open(Database);
            lock (b)
            {
                if (!b.Items.Any(x => x.Id == ID))
                {
                    return "O artigo não existe!";
                }
                File.Copy(FileName, Path.Combine(b.Folder, ID + ".jpg"), true);
                return "ok";
            }
        }

        // A copy of the picture, since the caller deletes the file it reads.
        public string Items_GetPic(string Server, string Login, string Password, string Database, string ID)
        {
            Base b = Base.Open(Database);
            string pic = Path.Combine(b.Folder, ID + ".jpg");
            if (!File.Exists(pic))
            {
                return "";
            }
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".jpg");
            File.Copy(pic, copy);
            return copy;
        }
    }

    public class Docs
    {
        private static readonly string[] Types = { "invoice", "invoicereceipt", "simplifiedinvoice", "creditnote", "debitnote",
            "transport", "shipping", "devolution", "quote", "proforma" };

        private static readonly Dictionary<string, string> States = new Dictionary<string, string>
        {
            { "finalized", "final" }, { "canceled", "canceled" }, { "deleted", "deleted" }, { "settled", "settled" }, { "unsettled", "final" }
        };

        public cInvoice Doc_Create_Update(string Server, string Login, string Password, string Database, string ID, string Type, cInvoice Doc)
        {
            Base b = Base.Open(Database);
            lock (b)
            {
                if (!Types.Contains(Type))
                {
                    return Base.Error(Doc, "Tipo de documento desconhecido!");
                }
                if (string.IsNullOrWhiteSpace(Doc.Client.ClientName) && string.IsNullOrWhiteSpace(Doc.Client.Code))
                {
                    return Base.Error(Doc, "O documento não tem cliente!");
                }
                if (!string.IsNullOrEmpty(Doc.Client.Code) && !b.Clients.Any(x => x.Code == Doc.Client.Code))
                {
                    return Base.Error(Doc, "O cliente não existe!");
                }
                cInvoice d = Base.Copy(Doc);
                if (string.IsNullOrEmpty(ID))
                {
                    d.Id = b.Next("doc");
                    d.sequence_number = b.Next(Type);
                    d.Status = "draft";
                    d.archived = "false";
                    b.Docs.Add(d);
                }
                else
                {
                    int idx = b.Docs.FindIndex(x => x.Id == ID && x.typee == Type);
                    if (idx < 0)
                    {
                        return Base.Error(Doc, "O documento não existe!");
                    }
                    cInvoice old = b.Docs[idx];
                    d.Id = old.Id;
                    d.sequence_number = old.sequence_number;
                    d.Status = old.Status;
                    d.archived = old.archived;
                    d.RelatedTo = old.RelatedTo;
                    b.Docs[idx] = d;
                }
                d.typee = Type;
                if (string.IsNullOrEmpty(d.IDate))
                {
                    d.IDate = DateTime.Today.ToString("yyyy-MM-dd");
                }
                if (string.IsNullOrEmpty(d.DueDate))
                {
                    d.DueDate = d.IDate;
                }
                d.sum_valorIliq = d.Discount = d.taxes = 0.00m;
                foreach (cItem i in (_cItems)d.Items)
                {
                    i.Tax = b.Tax(i.Tax);
                    i.SubTotal = Dinheiro(i.UnitPrice * i.Quantity);
                    i.DiscountAmount = Dinheiro(i.SubTotal * i.Discount / 100);
                    i.TaxAmount = Dinheiro((i.SubTotal - i.DiscountAmount) * i.Tax.TaxValue / 100);
                    i.Total = i.SubTotal - i.DiscountAmount + i.TaxAmount;
                    d.sum_valorIliq += i.SubTotal;
                    d.Discount += i.DiscountAmount;
                    d.taxes += i.TaxAmount;
                }
                d.before_taxes = d.sum_valorIliq - d.Discount;
                d.Total = d.before_taxes + d.taxes;
                return Base.Copy(d);
            }
        }

        // An amount in cents, always written with two decimals.
        private static decimal Dinheiro(decimal valor)
        {
            return Math.Round(valor, 2) + 0.00m;
        }

        // Type "" gives a document of any type.
        public cInvoice Doc_Get(string Server, string Login, string Password, string Database, string ID, string Type)
        {
            Base b = Base.Open(Database);
            lock (b)
            {
                cInvoice d = b.Docs.FirstOrDefault(x => x.Id == ID && (string.IsNullOrEmpty(Type) || x.typee == Type));
                return d == null ? Base.Error(new cInvoice(), "O documento não existe!") : Base.Copy(d);
            }
        }

        public Array Doc_ListAll(string Server, string Login, string Password, string Database)
        {
            Base b = Base.Open(Database);
            lock (b)
            {
                return b.Docs.Select(Base.Copy).ToArray();
            }
        }

        // The documents made from a document: its receipts.
        public Array Doc_Related(string Server, string Login, string Password, string Database, string ID)
        {
            Base b = Base.Open(Database);
            lock (b)
            {
                return b.Docs.Where(x => x.RelatedTo == ID).Select(Base.Copy).ToArray();
            }
        }

        public cInvoice Doc_ChangeState(string Server, string Login, string Password, string Database, string Type, string ID, string State, string PaymentMechanism)
        {
            Base b = Base.Open(Database);
            lock (b)
            {
                cInvoice d = b.Docs.FirstOrDefault(x => x.Id == ID);
                if (d == null)
                {
                    return Base.Error(new cInvoice(), "O documento não existe!");
                }
                if (!States.ContainsKey(State ?? ""))
                {
                    return Base.Error(new cInvoice(), "Estado desconhecido: " + State);
                }
                d.Status = States[State];
                return Base.Copy(d);
            }
        }

        public cInvoice Doc_Pay(string Server, string Login, string Password, string Database, string Type, string ID, decimal Amount,
            string PaymentMechanism, string Notes, string PaymentDate)
        {
            Base b = Base.Open(Database);
            lock (b)
            {
                cInvoice d = b.Docs.FirstOrDefault(x => x.Id == ID && x.RelatedTo.Length == 0);
                if (d == null)
                {
                    return Base.Error(new cInvoice(), "O documento não existe!");
                }
                decimal paid = b.Docs.Where(x => x.RelatedTo == ID).Sum(x => x.Total);
                if (Amount <= 0 || Amount > d.Total - paid)
                {
                    return Base.Error(new cInvoice(), string.Format("O valor tem de estar entre 0 e {0:0.00}!", d.Total - paid));
                }
                cInvoice r = new cInvoice
                {
                    Id = b.Next("doc"), typee = Type, sequence_number = b.Next(Type), Status = "final", archived = "false",
                    IDate = string.IsNullOrEmpty(PaymentDate) ? DateTime.Today.ToString("yyyy-MM-dd") : PaymentDate,
                    Observations = Notes ?? "", Reference = PaymentMechanism ?? "", Client = Base.Copy(d.Client), RelatedTo = ID,
                    CambioCurrency = d.CambioCurrency, sum_valorIliq = Dinheiro(Amount), before_taxes = Dinheiro(Amount), Total = Dinheiro(Amount)
                };
                r.DueDate = r.IDate;
                b.Docs.Add(r);
                if (paid + Amount == d.Total)
                {
                    d.Status = "settled";
                }
                return Base.Copy(r);
            }
        }

        public Array Doc_PaymentMechanisms(string Server, string Login, string Password, string Database)
        {
            return new[] { new cTable { Code = "NU", Description = "Numerário", SaftCode = "NU" },
                new cTable { Code = "MB", Description = "Multibanco", SaftCode = "CD" },
                new cTable { Code = "CC", Description = "Cartão de crédito", SaftCode = "CC" },
                new cTable { Code = "CH", Description = "Cheque", SaftCode = "CH" },
                new cTable { Code = "TB", Description = "Transferência bancária", SaftCode = "TB" } };
        }

        // A plain one-page PDF of the document, in Folder (the temporary folder when empty); "" for an unknown id.
        public string CreatePDF(string Server, string Login, string Password, string Database, string ID, string Folder, bool SecondCopy, string Printer)
        {
            cInvoice d = Doc_Get(Server, Login, Password, Database, ID, "");
            if (d.int_Error)
            {
                return "";
            }
            List<string> lines = new List<string> { string.Format("{0} {1}{2}", d.typee, d.sequence_number, SecondCopy ? " (2a via)" : ""),
                "Data: " + d.IDate, "Cliente: " + d.Client.ClientName + " " + d.Client.FiscalID };
            foreach (cItem i in (_cItems)d.Items)
            {
                lines.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1:0.##} x {2:0.00} = {3:0.00}", i.ProductName, i.Quantity, i.UnitPrice, i.Total));
            }
            lines.Add(string.Format(CultureInfo.InvariantCulture, "Total: {0:0.00}", d.Total));
            StringBuilder text = new StringBuilder("BT /F1 12 Tf 50 800 Td 16 TL\n");
            foreach (string l in lines)
            {
                text.AppendFormat("({0}) '\n", new string(l.Select(c => c < 128 ? c : '?').ToArray()).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)"));
            }
            text.Append("ET");
            string[] objects = { "<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                string.Format("<< /Length {0} >>\nstream\n{1}\nendstream", text.Length, text), "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>" };
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int o = 0; o < objects.Length; o++)
            {
                offsets.Add(pdf.Length);
                pdf.AppendFormat("{0} 0 obj\n{1}\nendobj\n", o + 1, objects[o]);
            }
            int xref = pdf.Length;
            pdf.AppendFormat("xref\n0 {0}\n0000000000 65535 f \n", objects.Length + 1);
            offsets.ForEach(o => pdf.AppendFormat("{0:0000000000} 00000 n \n", o));
            pdf.AppendFormat("trailer\n<< /Size {0} /Root 1 0 R >>\nstartxref\n{1}\n%%EOF\n", objects.Length + 1, xref);
            string file = Path.Combine(string.IsNullOrEmpty(Folder) ? Path.GetTempPath() : Folder, string.Format("{0}_{1}_{2}.pdf", Database, ID, Guid.NewGuid()));
            File.WriteAllText(file, pdf.ToString(), Encoding.ASCII);
            return file;
        }

        // Keeps the message, with the file attached, as a .eml file in <temp>/VerbaService/mail.
        public void SendByEmail(string Server, string Login, string Password, string Database, string FileName, string To, string Cc, string Bcc, string Subject, string Body)
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "VerbaService", "mail")).FullName;
            using (MailMessage msg = new MailMessage("verba@localhost", To, Subject ?? "", Body ?? ""))
            using (SmtpClient smtp = new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = folder })
            {
                if (!string.IsNullOrWhiteSpace(Cc))
                {
                    msg.CC.Add(Cc);
                }
                if (!string.IsNullOrWhiteSpace(Bcc))
                {
                    msg.Bcc.Add(Bcc);
                }
                msg.Attachments.Add(new Attachment(FileName, "application/pdf"));
                smtp.Send(msg);
            }
        }
    }
}
