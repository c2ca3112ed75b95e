/*
 * Exposes read-only list and lookup operations of VeWebService. Every public operation first
 * resolves api_key through MainMod.getConfig into server, login, password and database, and
 * answers HTTP 401 when database comes back blank. It then calls a VerbaService object with those
 * four credentials and converts each returned record into this service's own types. Every
 * operation that returns documents also attaches a permalink from BuildPermalink. invoice_listall
 * filters and pages in memory, and clients_list_invoices reuses it in show-all mode before
 * applying per-client filters read from the raw request XML.
 */
using System;
using System.Linq;
using System.ServiceModel.Web;
using System.Net;
using ObbeRixCom;
using VerbaService;
using System.Xml;

namespace ObbeRix
{
    public partial class VeWebService
    {
        /// <summary>
        /// Returns every product; each element of Items_ListAll is cast to cItem, so an element of
        /// any other type throws InvalidCastException.
        /// </summary>
        public items_pro items_list_all(String api_key)
        {
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            // Blank or whitespace database after getConfig is treated as an unrecognised key;
            // nothing is fetched and the caller gets 401 with no body.
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }

            items_pro retorno = new items_pro();
            VerbaService.Produtos produtos = new Produtos();
            foreach (object x in produtos.Items_ListAll(server, login, password, database))
            {
                retorno.Add(convertFromVBItemPro((cItem)x));
            }
            return retorno;
        }

        /// <summary>
        /// Returns every tax rate, converting each cTax through ConvertFromVBTax.
        /// </summary>
        public taxes taxes_list_all(String api_key)
        {
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }

            taxes retorno = new taxes();
            VerbaService.Iva iva = new VerbaService.Iva();
            foreach (object x in iva.Tax_ListAll(server, login, password, database))
            {
                retorno.Add(ConvertFromVBTax((cTax)x));
            }
            return retorno;
        }

        // type "" gets a document of any type
        public invoice invoice_get(String api_key, string invoice_id, string type)
        {
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }

            VerbaService.Docs Docs = new VerbaService.Docs();
            // type is forwarded unchanged, so an empty type fetches the document whatever its type
            // is.
            VerbaService.cInvoice vbinvoice = Docs.Doc_Get(server, login, password, database, invoice_id, type);
            if (vbinvoice.int_Error)
            {
                // A lookup error becomes 404, with int_ErrorDesc wrapped by BuildErrors as the
                // fault body.
                throw new WebFaultException<XmlElement>(BuildErrors(vbinvoice.int_ErrorDesc), HttpStatusCode.NotFound);
            }

            invoice newinvoice = ConvertFromVBInvoice(vbinvoice);
            // The last argument is true when the document has no lines.
            newinvoice.permalink = BuildPermalink(newinvoice.type, newinvoice.id, api_key, newinvoice.items.Count == 0);
            return newinvoice;
        }

        /// <summary>
        /// Pagination: page 0 and per_page 0 together mean "return every match"; otherwise a 0 page
        /// becomes 1 and a 0 per_page becomes 10. For example, page 0 and per_page 5 return the
        /// first five matches, and page 3 and per_page 0 return matches 21 to 30.
        /// </summary>
        public invoices invoice_listall(String api_key, string text, string type, string status, string date_from, string date_to, string due_date_from, string due_date_to, string total_before_taxes_from, string total_before_taxes_to, int page, int per_page)
        {
            String server = "", login = "", password = "", database = "";
            bool mostrar_todas = false;
            if (page == 0 && per_page == 0) mostrar_todas = true;
            if (page == 0) page = 1;
            if (per_page == 0) per_page = 10;
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }

            // The text is lowercased because it is matched against a lowercased join of the
            // document fields, giving a case-insensitive search.
            text = MainMod.checkString(text, true).ToLower();
            type = MainMod.checkString(type, true);
            status = MainMod.checkString(status, true);
            // Date bounds are converted to the stored date form so they can be compared as strings
            // against IDate and DueDate below.
            date_from = date_toVBdate(MainMod.checkString(date_from, true));
            date_to = date_toVBdate(MainMod.checkString(date_to, true));
            due_date_from = date_toVBdate(MainMod.checkString(due_date_from, true));
            due_date_to = date_toVBdate(MainMod.checkString(due_date_to, true));

            invoices retorno = new invoices();
            VerbaService.Docs Docs = new VerbaService.Docs();
            int curr_page = 1;
            int curr_line = 1;
            foreach (object x in Docs.Doc_ListAll(server, login, password, database))
            {
                cInvoice vbinvoice = (cInvoice)x;
                // Type and status filters use exact, case-sensitive equality; an empty filter
                // value disables that test.
                if (type.Length > 0 && !vbinvoice.typee.Equals(type)) continue;
                if (status.Length > 0 && !vbinvoice.Status.Equals(status)) continue;
                // Text matches when it is a substring of client name, sequence number, reference
                // and observations joined with spaces.
                if (text.Length > 0 && !String.Join(" ", vbinvoice.Client.ClientName, vbinvoice.sequence_number, vbinvoice.Reference, vbinvoice.Observations).ToLower().Contains(text)) continue;
                if (date_from.Length > 0 && String.Compare(vbinvoice.IDate, date_from) < 0) continue;
                if (date_to.Length > 0 && String.Compare(vbinvoice.IDate, date_to) > 0) continue;
                if (due_date_from.Length > 0 && String.Compare(vbinvoice.DueDate, due_date_from) < 0) continue;
                if (due_date_to.Length > 0 && String.Compare(vbinvoice.DueDate, due_date_to) > 0) continue;
                // Both before_taxes bounds are inclusive, and each bound is parsed again for every
                // document.
                if (MainMod.checkString(total_before_taxes_from, true).Length > 0 && vbinvoice.before_taxes < MainMod.ProcessDecimalFromRequest(total_before_taxes_from)) continue;
                if (MainMod.checkString(total_before_taxes_to, true).Length > 0 && vbinvoice.before_taxes > MainMod.ProcessDecimalFromRequest(total_before_taxes_to)) continue;

                // curr_line is the 1-based slot the next match takes on curr_page. With per_page
                // 2, matches 1 and 2 land on page 1; at match 3 curr_line is 3, so it resets to 1
                // and the page becomes 2; match 5 starts page 3.
                if (!mostrar_todas)
                {
                    if (curr_line > per_page)
                    {
                        curr_line = 1;
                        curr_page++;
                    }
                    curr_line++;
                }

                // Only filtered matches advance the counters, so pages are counted over the
                // matching documents; the result carries no totals.
                if (curr_page == page || mostrar_todas)
                {
                    invoice i = ConvertFromVBInvoice(vbinvoice);
                    i.permalink = BuildPermalink(i.type, i.id, api_key, i.items.Count == 0);
                    retorno.Add(i);
                }
            }
            return retorno;
        }

        /// <summary>
        /// Returns the documents Doc_Related reports for invoice_id, each converted and given a
        /// permalink.
        /// </summary>
        public invoices invoice_relateddocuments(String api_key, string invoice_id)
        {
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }

            invoices retorno = new invoices();
            VerbaService.Docs Docs = new VerbaService.Docs();
            foreach (object x in Docs.Doc_Related(server, login, password, database, invoice_id))
            {
                invoice i = ConvertFromVBInvoice((cInvoice)x);
                i.permalink = BuildPermalink(i.type, i.id, api_key, i.items.Count == 0);
                retorno.Add(i);
            }
            return retorno;
        }

        public client_invoices clients_list_invoices(String api_key, String client_id, filter filt, int page, int per_page)
        {
            String server = "", login = "", password = "", database = "";
            bool mostrar_todas = false;
            if (page == 0 && per_page == 0) mostrar_todas = true;
            if (page == 0) page = 1;
            if (per_page == 0) per_page = 10;
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }

            // the filter's options are read from the request: <status><option>final</option></status>
            opts status = new opts(), by_type = new opts(), archieved = new opts();
            // The filter options come from the raw request message rather than from a bound
            // parameter; an empty message leaves all three option lists empty.
            string requestXML = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();
            if (requestXML.Trim().Length > 0)
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, the document does not fetch external DTDs or entities while
                // parsing.
                doc.XmlResolver = null;
                doc.LoadXml(requestXML);
                foreach (XmlElement ch in doc.DocumentElement.ChildNodes.OfType<XmlElement>())
                {
                    // Child element names are matched case-insensitively to status, by_type and
                    // archieved; any other child is skipped.
                    opts lista = ch.Name.ToLower().Equals("status") ? status : ch.Name.ToLower().Equals("by_type") ? by_type : ch.Name.ToLower().Equals("archieved") ? archieved : null;
                    if (lista == null) continue;
                    foreach (XmlElement op in ch.ChildNodes.OfType<XmlElement>())
                    {
                        // Option values are lowercased with underscores removed, and later
                        // compared by exact equality with the invoice status and type, so they
                        // only match values already in that form.
                        lista.Add(new opt(MainMod.checkString(op.InnerText, true).ToLower().Replace("_", "")));
                    }
                }
            }

            client_invoices retorno = new client_invoices();
            // Page 0 and per_page 0 put invoice_listall in show-all mode with no filters, so every
            // document is loaded before the client filter.
            invoices todas = invoice_listall(api_key, "", "", "", "", "", "", "", "", "", 0, 0);
            foreach (invoice i in todas)
            {
                if (!i.client.id.Equals(client_id)) continue;
                if (status.Count > 0 && !status.Any(o => o.option.Equals(i.status))) continue;
                if (by_type.Count > 0 && !by_type.Any(o => o.option.Equals(i.type))) continue;
                // An option equal to "archived" or "true" selects archived documents; any other
                // option selects unarchived ones. Giving both "true" and "false" therefore matches
                // every document.
                if (archieved.Count > 0 && !archieved.Any(o => (o.option.Equals("archived") || o.option.Equals("true")) == i.archived.Equals("true"))) continue;
                // total_entries doubles as the 1-based position of each match; page 2 with
                // per_page 10 keeps positions 11 to 20.
                retorno.results.total_entries++;
                if (mostrar_todas || (retorno.results.total_entries > (page - 1) * per_page && retorno.results.total_entries <= page * per_page))
                {
                    retorno.invoice.Add(i);
                }
            }

            retorno.results.entries = retorno.invoice.Count;
            retorno.results.current_page = mostrar_todas ? 1 : page;
            retorno.results.per_page = mostrar_todas ? retorno.results.total_entries : per_page;
            // Ceiling division: 23 entries at 10 per page give (23 + 9) / 10 = 3 pages. In
            // show-all mode with no matches per_page is 0, so total_pages is set to 0 instead of
            // dividing.
            retorno.results.total_pages = retorno.results.per_page == 0 ? 0 : (retorno.results.total_entries + retorno.results.per_page - 1) / retorno.results.per_page;
            return retorno;
        }

        /// <summary>
        /// Lists the tax exemption reasons from Iva, each converted through ConvertFromVBTable.
        /// </summary>
        public tables get_ExemptionReasons(String api_key)
        {
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }

            tables retorno = new tables();
            foreach (object x in new VerbaService.Iva().Tax_ExemptionReasons(server, login, password, database))
            {
                retorno.Add(ConvertFromVBTable((cTable)x));
            }
            return retorno;
        }

        /// <summary>
        /// Lists payment mechanisms from Docs, converted with ConvertFromVBTableSaft rather than
        /// ConvertFromVBTable.
        /// </summary>
        public tablesaft get_PaymentMechanisms(String api_key)
        {
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }

            tablesaft retorno = new tablesaft();
            foreach (object x in new VerbaService.Docs().Doc_PaymentMechanisms(server, login, password, database))
            {
                retorno.Add(ConvertFromVBTableSaft((cTable)x));
            }
            return retorno;
        }

        /// <summary>
        /// Lists countries from Clientes, converted through ConvertFromVBTable.
        /// </summary>
        public tables get_Countries(String api_key)
        {
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }

            tables retorno = new tables();
            foreach (object x in new VerbaService.Clientes().Clients_Countries(server, login, password, database))
            {
                retorno.Add(ConvertFromVBTable((cTable)x));
            }
            return retorno;
        }

        /// <summary>
        /// Copies a cInvoice into an invoice field by field. Dates go through ConvertFromVBDate,
        /// the client and each line go through their own converters, and sum is taken from
        /// sum_valorIliq and currency from CambioCurrency. The permalink is left for the caller to
        /// set.
        /// </summary>
        private invoice ConvertFromVBInvoice(VerbaService.cInvoice i)
        {
            invoice retorno = new invoice();
            retorno.client = convertFromVBClient(i.Client);
            retorno.due_date = MainMod.ConvertFromVBDate(i.DueDate);
            retorno.date = MainMod.ConvertFromVBDate(i.IDate);

            // Items is cast to _cItems; each line is converted in order.
            foreach (VerbaService.cItem item in (VerbaService._cItems)i.Items)
            {
                retorno.items.Add(convertFromVBItem(item));
            }

            retorno.manual_sequence_number = i.ManualSequenceNumber;
            retorno.observations = i.Observations;
            retorno.reference = i.Reference;
            retorno.retention = i.Retention;
            retorno.sequence_id = i.SequenceID;
            retorno.tax_exemption = i.TaxExemption;

            retorno.id = i.Id;
            retorno.status = i.Status;
            retorno.archived = i.archived;
            retorno.type = i.typee;
            retorno.sequence_number = i.sequence_number;
            retorno.sum = i.sum_valorIliq;
            retorno.discount = i.Discount;
            retorno.before_taxes = i.before_taxes;
            retorno.taxes = i.taxes;
            retorno.total = i.Total;
            retorno.currency = i.CambioCurrency;

            retorno.message = i.Message;
            retorno.mb_reference = i.MB_Reference;

            return retorno;
        }
    }
}
