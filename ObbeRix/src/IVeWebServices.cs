/*
 * Declares a WCF REST contract that maps each method onto an HTTP verb and URL template for a
 * remote invoicing service, covering clients, items, taxes, many document types, email sending,
 * PDF retrieval, lookup tables and item images. Every operation takes api_key first and binds it
 * to the api_key query variable, while {name} path segments and other query variables bind by name
 * to the remaining string, int or Boolean parameters. Any parameter not named in a template
 * becomes the request body, sent as bare XML with no wrapper element, and results are read back as
 * XML in the same way. Most document groups repeat one shape: POST to the collection creates, GET
 * and PUT on /{id}.xml read and replace, GET on the collection lists, and PUT on
 * /{id}/change-state.xml sends a state object and gets nothing back.
 */
using System;
using System.ServiceModel.Web;
using System.ServiceModel;
using System.IO;

namespace ObbeRix
{
    /// <summary>
    /// Each template variable such as {clientid} must match a parameter name of its method, or WCF
    /// rejects the operation when the contract is loaded. With the Bare body style, at most one
    /// parameter per method may be left out of the template to serve as the body.
    /// </summary>
    [ServiceContract]
    public interface IVeWebService
    {
        // Client
        #region "Clients"
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/clients.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        client clients_create(string api_key, client client);
            
        /// <summary>
        /// Reads one client by clientid. The id is plain text, so the service, not this contract,
        /// decides what a valid id is, and a GET sends no body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/clients/{clientid}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        client clients_get(string api_key, string clientid);

        /// <summary>
        /// Replaces a client with PUT. cli is the only parameter missing from the template, so it
        /// is serialized as the whole XML body, and the stored client comes back in the reply.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/clients/{clientid}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        client clients_update(string api_key, string clientid, client cli);

        /// <summary>
        /// Pages through clients. page and per_page are ints converted to query text, so page 2
        /// with 25 per page is sent as ...&amp;page=2&amp;per_page=25.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/clients.xml?api_key={api_key}&page={page}&per_page={per_page}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        clients clients_list_all(string api_key, int page, int per_page);
            
        /// <summary>
        /// client_name comes before api_key in this query, but binding goes by variable name, so
        /// the order in the template has no effect. A single client is returned, not a list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/clients/find-by-name.xml?client_name={client_name}&api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        client clients_find_by_name(string api_key, string client_name);
        
        /// <summary>
        /// Same pattern as the name lookup, but keyed on client_code, and it also returns a single
        /// client rather than a collection.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/clients/find-by-code.xml?client_code={client_code}&api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        client clients_find_by_code(string api_key, string client_code);

        /// <summary>
        /// Lists one client's invoices a page at a time. The result type is client_invoices rather
        /// than invoices, so the reply is read with that class's XML shape.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/clients/{client_id}/invoices.xml?api_key={api_key}&page={page}&per_page={per_page}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        client_invoices clients_list_allinvoices(string api_key, string client_id, int page, int per_page);

        /// <summary>
        /// Shares its path with clients_list_allinvoices but uses POST, so WCF tells the two apart
        /// by verb. filt is the only parameter outside the template and travels as the XML body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/clients/{client_id}/invoices.xml?api_key={api_key}&page={page}&per_page={per_page}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        client_invoices clients_list_invoices(string api_key, string client_id, filter filt, int page, int per_page);
        #endregion

        // Items
        #region "Items"
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/items.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        item_pro items_create(string api_key, item it);

        /// <summary>
        /// Items are sent as item but read back as item_pro, here as well as in items_create and
        /// items_update, so the two classes must stay compatible with the service's item XML.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/items/{itemid}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        item_pro items_get(string api_key, string itemid);

        /// <summary>
        /// itemid in the URL picks the record and it is the body, so the two are separate values
        /// that the caller must keep in step.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/items/{itemid}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        item_pro items_update(string api_key, string itemid, item it);

        /// <summary>
        /// This is the contract's only DELETE. There is no body and no return value, so the reply
        /// carries no item data.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "DELETE", UriTemplate = "/items/{itemid}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        void items_delete(string api_key, string itemid);

        /// <summary>
        /// Unlike the client list, this takes no page or per_page, so one response holds the whole
        /// items_pro result.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/items.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        items_pro items_list_all(string api_key);
        #endregion

        // Taxes
        #region "Taxes"
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/taxes.xml?api_key={api_key}",
       RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        tax taxes_create(string api_key, tax tax);

        /// <summary>
        /// Reads one tax by taxid. Request and result use the same tax class, unlike items.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/taxes/{taxid}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        tax taxes_get(string api_key, string taxid);

        /// <summary>
        /// tx is the PUT body and taxid selects the record, and the updated tax is returned.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/taxes/{taxid}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        tax taxes_update(string api_key, string taxid, tax tx);

        /// <summary>
        /// Lists taxes in a single unpaged response of type taxes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/taxes.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        taxes taxes_list_all(string api_key);
        #endregion

        // Invoices
        #region "Invoices"
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/invoices.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        invoice invoice_create(string api_key, invoice inv);

        /// <summary>
        /// Reads one invoice by invoice_id, passed as text in the path.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/invoices/{invoice_id}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        invoice invoice_get(string api_key, string invoice_id);

        /// <summary>
        /// tempinvoice is the body, while invoice_id in the URL selects the record. Neither is
        /// checked against the other here.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/invoices/{invoice_id}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        invoice invoice_update(string api_key, string invoice_id, invoice tempinvoice);

        /// <summary>
        /// Nine string filters plus page and per_page are all bound from the query by name, so each
        /// {name} in this long template must stay identical to its parameter. Date and amount
        /// strings pass through as text in whatever format the service accepts.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/invoices.xml?api_key={api_key}&text={text}&type={type}&status={status}&date_from={date_from}&date_to={date_to}&due_date_from={due_date_from}&due_date_to={due_date_to}&total_before_taxes_from={total_before_taxes_from}&total_before_taxes_to={total_before_taxes_to}&page={page}&per_page={per_page}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        invoices invoice_listall(string api_key, string text, string type, string status, string date_from, string date_to, string due_date_from, string due_date_to, string total_before_taxes_from, string total_before_taxes_to, int page, int per_page);

        /// <summary>
        /// The invoice_changestate object is the PUT body and no reply body is read. This path
        /// begins with the singular /invoice/ segment.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/invoice/{invoice_id}/change-state.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        void invoice_changestate(string api_key, string invoice_id, invoice_changestate inv);

        /// <summary>
        /// second_copy is a Boolean carried in the query as true or false. The method returns void,
        /// so no PDF bytes reach the caller through it, unlike get_PDF.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/api/pdf/{invoice_id}.xml?api_key={api_key}&second_copy={second_copy}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        void generate_pdf(string api_key, string invoice_id, Boolean second_copy);

        /// <summary>
        /// Posts a partial_payment body against document_id under /documents/ and returns a
        /// receipt, the same type that get_Receipt yields.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/documents/{document_id}/partial_payments.xml?api_key={api_key}", 
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        receipt partial_payment(string api_key, string document_id, partial_payment payment);

        /// <summary>
        /// Returns the invoices list type, so related documents are read with the same XML shape as
        /// invoice_listall. The path uses /document/.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/document/{invoice_id}/related_documents.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        invoices invoice_relateddocuments(string api_key, string invoice_id);
        #endregion

        // Invoice Receipts
        #region "Invoice Receipts"
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/invoice_receipts.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        invoice_receipt invoicereceipt_create(string api_key, invoice_receipt inv);

        /// <summary>
        /// Reads one invoice receipt. Request and result share the invoice_receipt class.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/invoice_receipts/{invoice_receipt_id}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        invoice_receipt invoicereceipt_get(string api_key, string invoice_receipt_id);

        /// <summary>
        /// The body parameter is named tempinvoice but is typed invoice_receipt, and
        /// invoice_receipt_id in the URL selects the record.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/invoice_receipts/{invoice_receipt_id}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        invoice_receipt invoicereceipt_update(string api_key, string invoice_receipt_id, invoice_receipt tempinvoice);

        /// <summary>
        /// Lists invoice receipts with no paging parameters, in a single invoice_receipts response.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/invoice_receipts.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        invoice_receipts invoicereceipt_listall(string api_key);

        /// <summary>
        /// Sends an invoice_receipt_changestate body, a type distinct from the invoice one, and
        /// expects no reply.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/invoice_receipts/{invoice_receipt_id}/change-state.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        void invoicereceipt_changestate(string api_key, string invoice_receipt_id, invoice_receipt_changestate inv);
        #endregion

        // Simplified Invoice
        #region "Simplified Invoice"
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/simplified_invoices.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        simplified_invoice simplifiedinvoice_create(string api_key, simplified_invoice inv);

        /// <summary>
        /// Reads one simplified invoice by its id segment.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/simplified_invoices/{simplified_invoice_id}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        simplified_invoice simplifiedinvoice_get(string api_key, string simplified_invoice_id);

        /// <summary>
        /// PUT replaces the simplified invoice named in the URL with the tempinvoice body and
        /// returns the result.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/simplified_invoices/{simplified_invoice_id}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        simplified_invoice simplifiedinvoice_update(string api_key, string simplified_invoice_id, simplified_invoice tempinvoice);
           
        /// <summary>
        /// Unpaged list of simplified invoices, returned as simplified_invoices.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/simplified_invoices.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        simplified_invoices simplifiedinvoice_listall(string api_key);

        /// <summary>
        /// The path variable is named invoice_receipt_id here. It binds only because the parameter
        /// carries that same name, so renaming one without the other breaks the template.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/simplified_invoices/{invoice_receipt_id}/change-state.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        void simplifiedinvoice_changestate(string api_key, string invoice_receipt_id, simplified_invoice_changestate inv);
        #endregion
   
        // Credit Note
        #region "Credit Note"
            [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/credit_notes.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        credit_note creditnote_create(string api_key, credit_note inv);

        /// <summary>
        /// Reads one credit note. Every credit note call uses the same credit_note class for body
        /// and result.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/credit_notes/{credit_note_id}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        credit_note creditnote_get(string api_key, string credit_note_id);

        /// <summary>
        /// credit_note_id selects the record and tempinvoice, typed credit_note, is the full
        /// replacement body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/credit_notes/{credit_note_id}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        credit_note creditnote_update(string api_key, string credit_note_id, credit_note tempinvoice);

        /// <summary>
        /// Lists credit notes without paging.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/credit_notes.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        credit_notes creditnote_listall(string api_key);

        /// <summary>
        /// Posts a credit_note_changestate body with PUT to the change-state path, and no reply
        /// body is read.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/credit_notes/{credit_note_id}/change-state.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        void creditnote_changestate(string api_key, string credit_note_id, credit_note_changestate inv);
        #endregion

        // Debit Note            
        #region "Debit Note"
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/debit_notes.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        debit_note debitnote_create(string api_key, debit_note inv);

        /// <summary>
        /// Reads one debit note by debit_note_id.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/debit_notes/{debit_note_id}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        debit_note debitnote_get(string api_key, string debit_note_id);

        /// <summary>
        /// Replaces a debit note. The id comes from the URL and the new content from the bare XML
        /// body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/debit_notes/{debit_note_id}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        debit_note debitnote_update(string api_key, string debit_note_id, debit_note tempinvoice);
        
        /// <summary>
        /// Returns every debit note in one debit_notes response, since there are no paging
        /// parameters.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/debit_notes.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        debit_notes debitnote_listall(string api_key);

        /// <summary>
        /// The state change for debit notes uses its own debit_note_changestate body type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/debit_notes/{debit_note_id}/change-state.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        void debitnote_changestate(string api_key, string debit_note_id, debit_note_changestate inv);
        #endregion

        // Transports
        #region "Transports"
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/transports.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        transport transports_create(string api_key, transport inv);

        /// <summary>
        /// Reads one transport document by transport_id.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/transports/{transport_id}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        transport transports_get(string api_key, string transport_id);

        /// <summary>
        /// Updates the transport named in the path with the tempinvoice body, typed transport.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/transports/{transport_id}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        transport transports_update(string api_key, string transport_id, transport tempinvoice);
      
        /// <summary>
        /// Lists transports in one unpaged transports response.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/transports.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        transports transports_listall(string api_key);

        /// <summary>
        /// Sends a transport_changestate body and returns nothing.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/transports/{transport_id}/change-state.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        void transports_changestate(string api_key, string transport_id, transport_changestate inv);
        #endregion

        // Shippings
        #region "Shippings"
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/shippings.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        shipping shippings_create(string api_key, shipping inv);

        /// <summary>
        /// Reads one shipping by shipping_id.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/shippings/{shipping_id}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        shipping shippings_get(string api_key, string shipping_id);

        /// <summary>
        /// PUT replaces the shipping named in the URL and returns the service's copy.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/shippings/{shipping_id}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        shipping shippings_update(string api_key, string shipping_id, shipping tempinvoice);
       
        /// <summary>
        /// Unpaged shipping list, returned as shippings.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/shippings.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        shippings shippings_listall(string api_key);

        /// <summary>
        /// Change-state for shippings, with a shipping_changestate body and no result.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/shippings/{shipping_id}/change-state.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        void shippings_changestate(string api_key, string shipping_id, shipping_changestate inv);
        #endregion

        // Devolutions
        #region "Devolutions"
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/devolutions.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        devolution devolutions_create(string api_key, devolution inv);

        /// <summary>
        /// Reads one devolution by devolution_id.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/devolutions/{devolution_id}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        devolution devolutions_get(string api_key, string devolution_id);

        /// <summary>
        /// The devolution body replaces the record that devolution_id selects.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/devolutions/{devolution_id}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        devolution devolutions_update(string api_key, string devolution_id, devolution tempinvoice);
        
        /// <summary>
        /// Lists all devolutions in one response, with no paging.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/devolutions.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        devolutions devolutions_listall(string api_key);

        /// <summary>
        /// Sends a devolution_changestate body to the devolution's change-state path.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/devolutions/{devolution_id}/change-state.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        void devolutions_changestate(string api_key, string devolution_id, devolution_changestate inv);
        #endregion

        // Quotes
        #region "Quotes"
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/quotes.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        quote quotes_create(string api_key, quote inv);

        /// <summary>
        /// Reads one quote by quote_id.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/quotes/{quote_id}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        quote quotes_get(string api_key, string quote_id);

        /// <summary>
        /// Updates the quote in the URL from the quote body and returns it.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/quotes/{quote_id}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        quote quotes_update(string api_key, string quote_id, quote tempinvoice);

        /// <summary>
        /// Lists quotes in one unpaged quotes response.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/quotes.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        quotes quotes_listall(string api_key);

        /// <summary>
        /// Quote state change with a quote_changestate body and no reply.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/quotes/{quote_id}/change-state.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        void quotes_changestate(string api_key, string quote_id, quote_changestate inv);
        #endregion

        // Proformas
        #region "Proformas"
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/proformas.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        proforma proformas_create(string api_key, proforma inv);

        /// <summary>
        /// Reads one proforma by proforma_id.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/proformas/{proforma_id}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        proforma proformas_get(string api_key, string proforma_id);

        /// <summary>
        /// PUT replaces the proforma named in the URL with the tempinvoice body, typed proforma.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/proformas/{proforma_id}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        proforma proformas_update(string api_key, string proforma_id, proforma tempinvoice);
       
        /// <summary>
        /// Lists all proformas in one response.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/proformas.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        proformas proformas_listall(string api_key);
       
        /// <summary>
        /// Proforma state change with a proforma_changestate body and no return value.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/proformas/{proforma_id}/change-state.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        void proformas_changestate(string api_key, string proforma_id, proforma_changestate inv);
        #endregion

        // Send by Email
        #region "Send by Email"
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/documents/{document_id}/email-document.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        void sendByEmail(string api_key, string document_id, message msg);

        /// <summary>
        /// Same email-document suffix and message body as sendByEmail, but routed under /invoices/
        /// instead of the generic /documents/ path.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/invoices/{invoice_id}/email-document.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        void invoice_sendEmail(string api_key, string invoice_id, message msg);

        /// <summary>
        /// Emails an invoice receipt. msg is the only non-template parameter, so it is the XML
        /// body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/invoice_receipts/{invoice_receipt_id}/email-document.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        void invoicereceipt_sendEmail(string api_key, string invoice_receipt_id, message msg);

        /// <summary>
        /// Emails a simplified invoice, whose id segment is named simplified_invoice_id here.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/simplified_invoices/{simplified_invoice_id}/email-document.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        void simplifiedinvoice_sendEmail(string api_key, string simplified_invoice_id, message msg);

        /// <summary>
        /// Emails a credit note through its own collection path.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/credit_notes/{credit_note_id}/email-document.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        void creditnote_sendEmail(string api_key, string credit_note_id, message msg);

        /// <summary>
        /// Emails a debit note, with the same message body shape as the other email calls.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/debit_notes/{debit_note_id}/email-document.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        void debitnote_sendEmail(string api_key, string debit_note_id, message msg);

        /// <summary>
        /// Emails a transport document by transport_id.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/transports/{transport_id}/email-document.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        void transports_sendEmail(string api_key, string transport_id, message msg);

        /// <summary>
        /// Emails a devolution by devolution_id.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/devolutions/{devolution_id}/email-document.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        void devolutions_sendEmail(string api_key, string devolution_id, message msg);

        /// <summary>
        /// Emails a quote by quote_id.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/quotes/{quote_id}/email-document.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        void quotes_sendEmail(string api_key, string quote_id, message msg);

        /// <summary>
        /// Emails a proforma by proforma_id, the last of the per-type email routes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "/proformas/{proforma_id}/email-document.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        void proformas_sendEmail(string api_key, string proforma_id, message msg);
        #endregion

        // Get Document
        #region "Get Document"
        [OperationContract]
        [WebInvoke (Method="GET", UriTemplate="/documents/{document_id}/get-document.xml?api_key={api_key}&second_copy={second_copy}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        Stream get_PDF(string api_key, string document_id, Boolean second_copy);
        #endregion

        // Tables
        #region "Tables"
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/exemption_reasons.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        tables get_ExemptionReasons(string api_key);

        /// <summary>
        /// Returns tablesaft, while the exemption-reason and country lookups return tables, so this
        /// list is parsed with a different XML shape.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/payment_mechanisms.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        tablesaft get_PaymentMechanisms(string api_key);

        /// <summary>
        /// Reads the country lookup into the same tables class used for exemption reasons.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/countries.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        tables get_Countries(string api_key);
        #endregion

        // itempics
        #region "Item image upload/download with Stream"
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/itempics/{item_id}.xml?api_key={api_key}", RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        void uploadItemImageStream(string api_key, string item_id, Stream fileContents);

        /// <summary>
        /// Returning a raw Stream makes WCF pass the image bytes through untouched, with no XML
        /// serialization despite the .xml suffix. Whoever reads the stream must dispose of it.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/itempics/{item_id}.xml?api_key={api_key}", RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        Stream downloadItemImageStream(string api_key, string item_id);
        #endregion
        #region "GetDocuments"
        /// <summary>
        /// Fetches any document under /documents/ but reads it as invoice, so only fields the
        /// invoice class declares end up in the result.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/documents/{document_id}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        invoice get_Document(string api_key, string document_id);

        /// <summary>
        /// Reads a receipt by document_id, the same type that partial_payment returns.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/receipts/{document_id}.xml?api_key={api_key}",
        RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        receipt get_Receipt(string api_key, string document_id);
        #endregion
    }
}
