/*
 * Declares data contracts that map objects to and from serialized elements for a billing service:
 * clients with a preferred contact, taxes, line items, invoice-style documents, receipts, e-mail
 * messages, list filters, paging results, partial payments, code tables and state-change requests.
 * Every contract sets Namespace to empty, so its elements carry no XML namespace, and most members
 * set Order, which fixes the element sequence written and expected. Larger records nest smaller
 * ones: an invoice holds a client and an items list, an item holds a tax, and a client holds a
 * preferred_contact. Field initializers only apply to objects built in code, because
 * DataContractSerializer creates instances without running them, so members absent from input stay
 * null or zero.
 */
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using System.Collections.Generic;
using ObbeRixCom;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace ObbeRix
{
    /// <summary>
    /// None of these members sets Order, so the serializer writes them alphabetically: email, name,
    /// phone.
    /// </summary>
    [DataContract( Namespace = "" )]
    public class preferred_contact
    {
        [DataMember(IsRequired = false)]        
        public string name = "";

        [DataMember(IsRequired = false)]        
        public string email = "";

        [DataMember(IsRequired = false)]        
        public string phone = "";
    }

    /// <summary>
    /// Members are written in Order from id (0) to send_options (15), and input is read in that
    /// same sequence.
    /// </summary>
    [DataContract(Namespace="")]
    public class client
    {
        [DataMember(IsRequired=false, Order=0)]
        public string id = "";

        [DataMember(IsRequired = false, Order = 1)]
        public string name = "";

        [DataMember(IsRequired = false, Order = 2)]
        public string code = "";

        [DataMember(IsRequired = false, Order = 3)]
        public string language = "";

        [DataMember(IsRequired = false, Order = 4)]
        public string email = "";

        [DataMember(IsRequired = false, Order = 5)]
        public string address = "";

        [DataMember(IsRequired = false, Order = 6)]
        public string city = "";

        [DataMember(IsRequired = false, Order = 7)]
        public string postal_code = "";

        [DataMember(IsRequired = false, Order = 8)]
        public string country = "";

        [DataMember(IsRequired = false, Order = 9)]
        public string fiscal_id = "";

        [DataMember(IsRequired = false, Order = 10)]
        public string website = "";

        [DataMember(IsRequired = false, Order = 11)]
        public string phone = "";

        [DataMember(IsRequired = false, Order = 12)]
        public string fax = "";


        /// <summary>
        /// Nested contract: its fields become child elements of the client's preferred_contact
        /// element, in the alphabetical order that type uses.
        /// </summary>
        [DataMember(IsRequired = false, Order = 13)]
        public preferred_contact preferred_contact = new preferred_contact();

        [DataMember(IsRequired = false, Order = 14)]
        public string observations = "";

        [DataMember(IsRequired = false, Order = 15)]
        public string send_options = "";



        /// <summary>
        /// This field has no DataMember attribute, so it is never written or read by the serializer
        /// and exists only on the in-memory object.
        /// </summary>
        public string save = "";
    }

    /// <summary>
    /// Each client in the list is written as a client element inside a clients root element.
    /// </summary>
    [CollectionDataContract(Namespace = "", Name = "clients")]
    public class clients : List<client> { }


    /// <summary>
    /// Shared by item and item_pro as the nested tax element, and listed on its own through the
    /// taxes collection.
    /// </summary>
    [DataContract(Namespace="")]
    public class tax
    {
        [DataMember(IsRequired = false, Order = 0)]
        public string id = "";

        [DataMember(IsRequired = false, Order = 1)]
        public string name = "";

        /// <summary>
        /// A decimal, so an empty or non-numeric value element in input fails deserialization
        /// instead of defaulting to zero.
        /// </summary>
        [DataMember(IsRequired = false, Order = 2)]
        public decimal value = 0;

        [DataMember(IsRequired = false, Order = 3)]
        public string region = "";

        /// <summary>
        /// Held as text rather than bool, so whatever the input carries is kept verbatim.
        /// </summary>
        [DataMember(IsRequired = false, Order = 4)]
        public string default_tax = "";

    }

    [CollectionDataContract(Namespace = "", Name = "taxes")]
    public class taxes : List<tax> { }


    /// <summary>
    /// The line-item shape with quantity, discount and computed-style amount fields; item_pro uses
    /// the same element name but only the first six members.
    /// </summary>
    [DataContract(Namespace="", Name="item")]
    public class item
    {
        [DataMember(IsRequired = false, Order = 0)]
        public string id = "";

        [DataMember(IsRequired = false, Order = 1)]
        public string name = "";

        [DataMember(IsRequired = false, Order = 2)]
        public string description = "";

        [DataMember(IsRequired = false, Order = 3)]
        public decimal unit_price = 0;

        [DataMember(IsRequired = false, Order = 4)]
        public string unit = "";

        [DataMember(IsRequired = false, Order = 5)]
        public decimal quantity = 0;

        /// <summary>
        /// Initialized so a newly built item already has an empty tax element to fill in before
        /// serialization.
        /// </summary>
        [DataMember(IsRequired = false, Order = 6)]
        public tax tax = new tax();

        [DataMember(IsRequired = false, Order = 7)]
        public decimal discount = 0;

        [DataMember(IsRequired = false, Order = 8)]
        public decimal subtotal = 0;

        [DataMember(IsRequired = false, Order = 9)]
        public decimal taxamount = 0;

        [DataMember(IsRequired = false, Order = 10)]
        public decimal discount_amount = 0;

        [DataMember(IsRequired = false, Order = 11)]
        public decimal total = 0;


    }



    /// <summary>
    /// Shares the element name item with the item class, so the same XML can be read as either
    /// shape depending on the type requested; members that item_pro lacks are skipped when reading
    /// into it.
    /// </summary>
    [DataContract(Namespace = "", Name = "item")]
    public class item_pro
    {
        [DataMember(IsRequired = false, Order = 0)]
        public string id = "";

        [DataMember(IsRequired = false, Order = 1)]
        public string name = "";

        [DataMember(IsRequired = false, Order = 2)]
        public string description = "";

        [DataMember(IsRequired = false, Order = 3)]
        public decimal unit_price = 0;

        [DataMember(IsRequired = false, Order = 4)]
        public string unit = "";

        [DataMember(IsRequired = false, Order = 5)]
        public tax tax = new tax();

    }


    /// <summary>
    /// Both this list and items_pro use the root name items; the element type of each entry follows
    /// the item contract name, also item.
    /// </summary>
    [CollectionDataContract(Namespace = "", Name = "items")]
    public class items : List<item> { }

    [CollectionDataContract(Namespace = "", Name = "items")]
    public class items_pro : List<item_pro> { }


    /// <summary>
    /// Wrapper for VERBA invoice record
    /// </summary>
    [DataContract(Namespace="", Name="invoice")]
    public class invoice
    {
        /// <summary>
        /// Members are serialized in Order 0 to 25; the subclasses below add no members, so every
        /// invoice-style document shares this exact layout and differs only in its root element
        /// name.
        /// </summary>
        [DataMember(IsRequired = false, Order = 0)]
        public string id = "";

        [DataMember(IsRequired = false, Order = 1)]
        public string status = "";

        [DataMember(IsRequired = false, Order = 2)]
        public string archived = "";

        [DataMember(IsRequired = false, Order = 3)]
        public string type = "";

        [DataMember(IsRequired = false, Order = 4)]
        public string sequence_number = "";


        [DataMember(IsRequired = false, Order = 5)]
        public string date = "";

        [DataMember(IsRequired = false, Order = 6)]
        public string due_date = "";

        [DataMember(IsRequired = false, Order = 7)]
        public string reference = "";

        [DataMember(IsRequired = false, Order = 8)]
        public string observations = "";

        [DataMember(IsRequired = false, Order = 9)]
        public decimal retention = 0;


        [DataMember(IsRequired = false, Order = 10)]
        public string permalink = "";

        [DataMember(IsRequired = false, Order = 11)]
        public string saft_hash = "";

        [DataMember(IsRequired = false, Order = 12)]
        public string sequence_id = "";

        [DataMember(IsRequired = false, Order = 13)]
        public string manual_sequence_number = "";


        /// <summary>
        /// Nested full client record, including its own preferred_contact, written inside the
        /// invoice.
        /// </summary>
        [DataMember(IsRequired = false, Order = 14)]
        public client client = new client();

        [DataMember(IsRequired = false, Order = 15)]
        public string currency = "";


        /// <summary>
        /// The member name items becomes the element name, holding one item element per line.
        /// </summary>
        [DataMember(IsRequired = false, Order = 16)]
        public items items = new items();

        [DataMember(IsRequired = false, Order = 17)]
        public string tax_exemption = "";


        [DataMember(IsRequired = false, Order = 18)]
        public decimal sum = 0;

        [DataMember(IsRequired = false, Order = 19)]
        public decimal discount = 0;

        [DataMember(IsRequired = false, Order = 20)]
        public decimal before_taxes = 0;

        [DataMember(IsRequired = false, Order = 21)]
        public decimal taxes = 0;

        [DataMember(IsRequired = false, Order = 22)]
        public decimal total = 0;


        [DataMember(IsRequired = false, Order = 23)]
        public string mb_reference = "";

        [DataMember(IsRequired = false, Order = 24)]
        public string message = "";

        [DataMember(IsRequired = false, Order = 25)]
        public string state = "";

    }

    /// <summary>
    /// Each empty subclass reuses all invoice members and only renames the root element, for
    /// example credit_note or quote, so one set of fields serves every document type.
    /// </summary>
    [DataContract(Namespace = "", Name = "invoice_receipt")]
    public class invoice_receipt : invoice { }

    [DataContract(Namespace = "", Name = "simplified_invoice")]
    public class simplified_invoice : invoice { }

    [DataContract(Namespace = "", Name = "credit_note")]
    public class credit_note : invoice { }

    [DataContract(Namespace = "", Name = "debit_note")]
    public class debit_note : invoice { }

    [DataContract(Namespace = "", Name = "transport")]
    public class transport : invoice { }

    [DataContract(Namespace = "", Name = "shipping")]
    public class shipping : invoice { }

    [DataContract(Namespace = "", Name = "devolution")]
    public class devolution : invoice { }

    [DataContract(Namespace = "", Name = "quote")]
    public class quote : invoice { }

    [DataContract(Namespace = "", Name = "proforma")]
    public class proforma : invoice { }




    /// <summary>
    /// No member sets Order, so elements are written alphabetically: bcc, body, cc, client,
    /// subject.
    /// </summary>
    [DataContract(Namespace = "", Name = "message")]
    public class message
    {
        [DataMember(IsRequired = false)]
        public client client = new client();

        [DataMember(IsRequired = false)]
        public string subject = "";

        [DataMember(IsRequired = false)]
        public string body = "";

        [DataMember(IsRequired = false)]
        public string cc = "";

        [DataMember(IsRequired = false)]
        public string bcc = "";
    }

    /// <summary>
    /// Each list names its root after the plural and its entries after the element contract, so
    /// credit_notes holds credit_note elements.
    /// </summary>
    [CollectionDataContract(Namespace = "", Name = "invoices")]
    public class invoices : List<invoice> { }

    [CollectionDataContract(Namespace = "", Name = "invoice_receipts")]
    public class invoice_receipts : List<invoice_receipt> { }

    [CollectionDataContract(Namespace = "", Name = "simplified_invoices")]
    public class simplified_invoices : List<simplified_invoice> { }

    [CollectionDataContract(Namespace = "", Name = "credit_notes")]
    public class credit_notes : List<credit_note> { }

    [CollectionDataContract(Namespace = "", Name = "debit_notes")]
    public class debit_notes : List<debit_note> { }


    [CollectionDataContract(Namespace = "", Name = "transports")]
    public class transports : List<transport> { }

    [CollectionDataContract(Namespace = "", Name = "shippings")]
    public class shippings : List<shipping> { }

    [CollectionDataContract(Namespace = "", Name = "devolutions")]
    public class devolutions : List<devolution> { }

    [CollectionDataContract(Namespace = "", Name = "quotes")]
    public class quotes : List<quote> { }

    [CollectionDataContract(Namespace = "", Name = "proformas")]
    public class proformas : List<proforma> { }





    /// <summary>
    /// Wrapper for VERBA receipt record
    /// </summary>
    [DataContract(Namespace = "", Name = "receipt")]
    public class receipt
    {
        /// <summary>
        /// A separate contract from invoice: it has no client-facing items list, fewer members, and
        /// its own Order numbering 0 to 16.
        /// </summary>
        [DataMember(IsRequired = false, Order = 0)]
        public string id = "";



        [DataMember(IsRequired = false, Order = 1)]
        public string status = "";


        /// <summary>
        /// Unlike invoice.archived, which is a string, this is a bool, so the input must hold a
        /// boolean value such as true or false.
        /// </summary>
        [DataMember(IsRequired = false, Order = 2)]
        public bool archived = false;


        [DataMember(IsRequired = false, Order = 3)]
        public string type = "";

        [DataMember(IsRequired = false, Order = 4)]
        public string sequence_number = "";

        [DataMember(IsRequired = false, Order = 5)]
        public string date = "";

        [DataMember(IsRequired = false, Order = 6)]
        public string due_date = "";

        [DataMember(IsRequired = false, Order = 7)]
        public string observations = "";

        [DataMember(IsRequired = false, Order = 8)]
        public decimal retention = 0;

        [DataMember(IsRequired = false, Order = 9)]
        public string permalink = "";

        [DataMember(IsRequired = false, Order = 10)]
        public decimal sum = 0;

        [DataMember(IsRequired = false, Order = 11)]
        public decimal discount = 0;

        [DataMember(IsRequired = false, Order = 12)]
        public decimal before_taxes = 0;

        [DataMember(IsRequired = false, Order = 13)]
        public decimal taxes = 0;

        [DataMember(IsRequired = false, Order = 14)]
        public decimal total = 0;


        [DataMember(IsRequired = false, Order = 15)]
        public string currency = "";

        /// <summary>
        /// The only reference member in the file with no initializer, so it is null until assigned
        /// and serializes as a nil element in that state.
        /// </summary>
        [DataMember(IsRequired = false, Order = 16)]
        public client client;

    }



    /// <summary>
    /// Single-value wrapper used in the lists that make up a filter.
    /// </summary>
    [DataContract(Namespace = "")]
    public class opt
    {
        [DataMember(IsRequired = false)]
        public string option = "";

        public opt() { }
        /// <summary>
        /// Lets code build an option from a string inline, for example new opt("x") when filling a
        /// filter list.
        /// </summary>
        public opt(string iopt) { option = iopt; }
    }

    /// <summary>
    /// No Name is given, so the list takes the serializer's default collection name, and each entry
    /// is an opt element.
    /// </summary>
    [CollectionDataContract(Namespace = "")]
    public class opts : List<opt> { }

    /// <summary>
    /// Three lists of opt entries, written as status, by_type and archieved elements in that order.
    /// </summary>
    [DataContract(Namespace = "", Name = "filter")]
    public class filter
    {


        [DataMember(IsRequired = false, Order = 0)]
        public opts status = new opts();

        [DataMember(IsRequired = false, Order = 1)]
        public opts by_type = new opts();

        /// <summary>
        /// The element name follows the field name as spelled here, so input must use this spelling
        /// to populate it.
        /// </summary>
        [DataMember(IsRequired = false, Order = 2)]
        public opts archieved = new opts();

    }


    /// <summary>
    /// Paging counters written in Order 0 to 4; all default to 0 when built in code.
    /// </summary>
    [DataContract(Namespace = "", Name = "results")]
    public class results
    {

        [DataMember(IsRequired = false, Name = "current_page", Order = 0)]
        public int current_page = 0;

        [DataMember(IsRequired = false, Name = "entries", Order = 1)]
        public int entries = 0;

        [DataMember(IsRequired = false, Name = "total_entries", Order = 2)]
        public int total_entries = 0;

        [DataMember(IsRequired = false, Name = "total_pages", Order = 3)]
        public int total_pages = 0;

        [DataMember(IsRequired = false, Name = "per_page", Order = 4)]
        public int per_page = 0;

    }


    [DataContract(Namespace = "", Name = "client_invoices")]
    public class client_invoices
    {

        /// <summary>
        /// IsRequired is true, so deserializing a client_invoices without a results element throws
        /// a SerializationException.
        /// </summary>
        [DataMember(IsRequired = true, Name = "results", Order = 0)]
        public results results = new results();

        /// <summary>
        /// The Name attribute makes the element invoices even though the field is called invoice.
        /// </summary>
        [DataMember(IsRequired = false, Name = "invoices", Order = 1)]
        public invoices invoice = new invoices();
    }





    /// <summary>
    /// No Order is set, so members are written alphabetically: amount, note, payment_date,
    /// payment_mechanism, serie.
    /// </summary>
    [DataContract(Namespace = "", Name = "partial_payment")]
    public class partial_payment
    {

        [DataMember(IsRequired = false, Name="payment_mechanism")]
        public string payment_mechanism = "";

        [DataMember(IsRequired = false, Name = "note")]
        public string note = "";

        [DataMember(IsRequired = false, Name = "serie")]
        public string serie = "";

        [DataMember(IsRequired = false, Name = "amount")]
        public decimal amount = 0;

        [DataMember(IsRequired = false, Name = "payment_date")]
        public string payment_date = "";
    }







    /// <summary>
    /// Shares the element name record with record_saft; without Order its two members are written
    /// alphabetically, code then description.
    /// </summary>
    [DataContract(Namespace = "", Name = "record")]
    public class table
    {
        [DataMember(IsRequired = false)]
        public string code = "";

        [DataMember(IsRequired = false)]
        public string description = "";
    }

    [CollectionDataContract(Namespace = "", Name = "records")]
    public class tables : List<table> { }


    /// <summary>
    /// Same root name records as tables, so the same input can be read as either list, with
    /// saft_code filled only through this one.
    /// </summary>
    [CollectionDataContract(Namespace = "", Name = "records")]
    public class tablesaft : List<record_saft> { }


    /// <summary>
    /// Code table entry with an added saft_code, written in Order after code and description.
    /// </summary>
    [DataContract(Namespace = "", Name = "record")]
    public class record_saft
    {
        [DataMember(IsRequired = false, Order = 0)]
        public string code = "";

        [DataMember(IsRequired = false, Order = 1)]
        public string description = "";

        [DataMember(IsRequired = false, Order = 2)]
        public string saft_code = "";
    }







    /// <summary>
    /// Request wrapper for changing invoice state
    /// </summary>
    [DataContract(Namespace = "", Name = "invoice")]
    public class invoice_changestate
    {


        /// <summary>
        /// The root element is named invoice, the same as the invoice record, but this contract
        /// holds only the three state-change fields.
        /// </summary>
        [DataMember(IsRequired = false, Order = 0)]
        public string state = "";

        [DataMember(IsRequired = false, Order = 1)]
        public string message = "";

        /// <summary>
        /// Shares Order 1 with message; ties are broken alphabetically, so message is written
        /// before payment_mechanism.
        /// </summary>
        [DataMember(IsRequired = false, Order = 1)]
        public string payment_mechanism = "";


    }


    /// <summary>
    /// Request wrapper for changing invoice state
    /// </summary>
    [DataContract(Namespace = "", Name = "invoice_receipt")]
    public class invoice_receipt_changestate : invoice_changestate{ }
    /// <summary>
    /// Request wrapper for changing invoice state
    /// </summary>
    [DataContract(Namespace = "", Name = "simplified_invoice")]
    public class simplified_invoice_changestate : invoice_changestate { }

    /// <summary>
    /// Like the subclasses above, each one only renames the root element so a state-change body
    /// matches the document type being changed.
    /// </summary>
    [DataContract(Namespace = "", Name = "credit_note")]
    public class credit_note_changestate : invoice_changestate { }

    [DataContract(Namespace = "", Name = "debit_note")]
    public class debit_note_changestate : invoice_changestate { }

    [DataContract(Namespace = "", Name = "transport")]
    public class transport_changestate : invoice_changestate { }

    [DataContract(Namespace = "", Name = "shipping")]
    public class shipping_changestate : invoice_changestate { }

    [DataContract(Namespace = "", Name = "devolution")]
    public class devolution_changestate : invoice_changestate { }

    [DataContract(Namespace = "", Name = "quote")]
    public class quote_changestate : invoice_changestate { }

    [DataContract(Namespace = "", Name = "proforma")]
    public class proforma_changestate : invoice_changestate { }
}
