// Stand-in for Verba's own API (the COM library VerbaService, by Jalridor), which cannot be had:
// the records that the REST service hands to it and gets back. Only the members the service uses.
using System.Collections;
using System.Collections.Generic;

namespace VerbaService
{
    public class cClient
    {
        public string Code = "";
        public string ClientName = "";
        public string Language = "";
        public string Email = "";
        public string Address = "";
        public string City = "";
        public string Postal_Code = "";
        public string Country = "";
        public string FiscalID = "";
        public string WebSite = "";
        public string Phone = "";
        public string Fax = "";
        public string Observations = "";
        public string SendOptions = "";
        public string pref_Name = "";
        public string pref_Email = "";
        public string pref_Phone = "";
        public bool int_Error = false;
        public string int_ErrorDesc = "";
    }

    public class cTax
    {
        public string Id = "";
        public string TaxName = "";
        public decimal TaxValue = 0;
        public string TaxRegion = "";
        public string TaxDefault = "";
        public bool int_Error = false;
        public string int_ErrorDesc = "";
    }

    public class cItem
    {
        public string Id = "";
        public string ProductName = "";
        public string ProductDescription = "";
        public decimal UnitPrice = 0;
        public string Unit = "";
        public decimal Quantity = 0;
        public cTax Tax = new cTax();
        public decimal Discount = 0;
        public decimal SubTotal = 0;
        public decimal DiscountAmount = 0;
        public decimal TaxAmount = 0;
        public decimal Total = 0;
        public bool int_Error = false;
        public string int_ErrorDesc = "";
    }

    // The lines of a document, as Verba's COM collection hands them over.
    public class _cItems : IEnumerable
    {
        private readonly List<cItem> mItems = new List<cItem>();

        public void Add(string Id, string Name, string Description, decimal UnitPrice, decimal Quantity, string Unit,
            decimal Discount, cTax Tax, bool Flag, int Number, string Text, object Extra)
        {
            mItems.Add(new cItem
            {
                Id = Id ?? "", ProductName = Name ?? "", ProductDescription = Description ?? "", UnitPrice = UnitPrice,
                Quantity = Quantity, Unit = Unit ?? "", Discount = Discount, Tax = Tax ?? new cTax()
            });
        }

        public IEnumerator GetEnumerator()
        {
            return mItems.GetEnumerator();
        }
    }

    public class cInvoice
    {
        public string Id = "";
        public string typee = "";
        public string Status = "";
        public string archived = "";
        public string sequence_number = "";
        public string IDate = "";
        public string DueDate = "";
        public string Reference = "";
        public string Observations = "";
        public decimal Retention = 0;
        public string SequenceID = "";
        public string ManualSequenceNumber = "";
        public string TaxExemption = "";
        public string CambioCurrency = "";
        public string Message = "";
        public string MB_Reference = "";
        public cClient Client = new cClient();
        public object Items = new _cItems();
        public decimal sum_valorIliq = 0;
        public decimal Discount = 0;
        public decimal before_taxes = 0;
        public decimal taxes = 0;
        public decimal Total = 0;
        public string RelatedTo = "";
        public bool int_Error = false;
        public string int_ErrorDesc = "";
    }

    public class cTable
    {
        public string Code = "";
        public string Description = "";
        public string SaftCode = "";
    }
}
