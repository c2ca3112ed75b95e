/*
 * Exposes a WCF web-HTTP service that maps REST calls for clients, taxes, products and billing
 * documents onto the VerbaService classes Clientes, Iva, Produtos and Docs. Most handlers follow
 * one path: MainMod.getConfig turns the api_key into server, login, password and database; a blank
 * database answers 401; the request object is converted to a VerbaService type; the backend is
 * called; and its result is converted back. Many handlers also re-read the raw request message as
 * XML and rebuild their input with the process*FromRequest parsers, replacing what the
 * deserializer produced. Backend results report failure through int_Error and int_ErrorDesc, which
 * become WebFaultExceptions, usually with an <errors><error> body from BuildErrors. The per-type
 * document endpoints set a type string, delegate to the shared invoice_* handlers and copy the
 * result into their own class.
 */
using System;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Net;
using ObbeRixCom;
using VerbaService;
using System.Xml;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;

namespace ObbeRix
{
    // NOTE: If you change the class name "VeWebService" here, you must also update the reference to "VeWebService" in Web.config and in the associated .svc file.
    public partial class VeWebService : IVeWebService
    {       

        /// <summary>
        /// Fixed health-check reply. It reads no configuration and calls no backend, so it answers
        /// even when no api_key is given.
        /// </summary>
        public string test()
        {
            return "Service Ok!";

        }      

        /// <summary>
        /// Echoes the id taken from the URL back inside a sentence; nothing is checked or looked
        /// up.
        /// </summary>
        public string testid(String id)
        {
            return "The url input ID was " + id + "!";

        }
      

        /// <summary>
        /// Echoes both inputs through String.Format: for id "7" and v "abc" the placeholders {0}
        /// and {1} are replaced by 7 and abc.
        /// </summary>
        public string post_id(String id, string v)
        {
            return String.Format("the post url input ID whas {0} and string v is {1}", id, v);

        }

        /// <summary>
        /// Creates a client. The posted client is normalized by CheckClient, converted to cClient
        /// and passed by ref to Clients_Create. A result with int_Error set becomes HTTP 422 with
        /// an &lt;errors&gt; body; otherwise the status is switched to 201 Created and the stored
        /// record is converted back.
        /// </summary>
        public client clients_create(String api_key, client client)
        {
            // Initialized because C# requires ref arguments to be definitely assigned; getConfig
            // then fills them from the api_key.
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            // The blank-database test is the authorization check used by every handler here: it
            // answers 401 with no body before any backend call is made.
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }
            // Runs the listed string fields through MainMod.checkString before conversion; the
            // same instance comes back.
            client = CheckClient(client);
            VerbaService.cClient vbClient = convertToVBClient(client);
            VerbaService.Clientes Clients = new VerbaService.Clientes();
                                               
                   
            // Clients_Create receives the cClient by ref and its return value replaces vbClient,
            // so the error flag and any fields the backend set are read from what it returned.
            vbClient = Clients.Clients_Create(server, login, password, database, ref vbClient);

            if (vbClient.int_Error == true)
            {
                // The numeric 422 is cast to HttpStatusCode; the body is the backend's
                // int_ErrorDesc wrapped by BuildErrors.
                throw new WebFaultException<XmlElement>(BuildErrors(vbClient.int_ErrorDesc), (HttpStatusCode) 422);
            }

            // set status code to created
            WebOperationContext ctx = WebOperationContext.Current;
            // Set only after a successful create; WebOperationContext.Current is the context of
            // the request being served.
            ctx.OutgoingResponse.StatusCode = HttpStatusCode.Created;



            // The reply is rebuilt from the backend record, so its id mirrors the stored Code (see
            // convertFromVBClient).
            return convertFromVBClient(vbClient);
        }

        /// <summary>
        /// Fetches one client through getClientByID. Any backend error, whatever its cause, is
        /// reported as 404 with the error text in an &lt;errors&gt; body.
        /// </summary>
        public client clients_get(String api_key, String clientid)
        {
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }

            VerbaService.Clientes Clients = new VerbaService.Clientes();
            VerbaService.cClient vbClient;
            vbClient = Clients.getClientByID(server, login, password, database, clientid);
            if (vbClient.int_Error == true)
            {
                throw new WebFaultException<XmlElement>(BuildErrors(vbClient.int_ErrorDesc), HttpStatusCode.NotFound);
                
            }
            return convertFromVBClient(vbClient);
        }

        /// <summary>
        /// Updates a client. The URL id wins over any id in the body and, through
        /// convertToVBClient, becomes the Code sent to Clients_Update. Optional fields that the raw
        /// request does not mention are filled with a marker string before the call; backend
        /// failures answer 404.
        /// </summary>
        public client clients_update(String api_key, String clientid, client cli)
        {
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }
            // Setting id here decides the target record: convertToVBClient copies a non-empty id
            // over Code, so the record addressed is the one named in the URL.
            cli.id = clientid;
            // The text of the incoming message is searched below for tag names; the service
            // handles bodies as XML messages, so element names appear with a leading '<'.
            string requestXML = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();

            // cleanString is whatever MainMod.Zerar returns for these arguments; it is put into
            // each optional field the caller left out.
            string cleanString = ObbeRixCom.MainMod.Zerar("", 100, "X");

            // Presence is a plain substring test on the whole message, so a tag name found
            // anywhere, even nested in another element, counts as present. name, code, country,
            // language, send_options and preferred_contact are not in this list and pass through
            // as deserialized.
            if (!requestXML.Contains("<email")) cli.email = cleanString;
            if (!requestXML.Contains("<address")) cli.address = cleanString;
            if (!requestXML.Contains("<city")) cli.city = cleanString;
            if (!requestXML.Contains("<postal_code")) cli.postal_code = cleanString;
            if (!requestXML.Contains("<fiscal_id")) cli.fiscal_id = cleanString;
            if (!requestXML.Contains("<website")) cli.website = cleanString;
            if (!requestXML.Contains("<phone")) cli.phone = cleanString;
            if (!requestXML.Contains("<fax")) cli.fax = cleanString;
            if (!requestXML.Contains("<observations")) cli.observations = cleanString;
            

            VerbaService.Clientes Clients = new VerbaService.Clientes();
            VerbaService.cClient vbclient;
            // The converted client is built inline and not kept; only the cClient returned by the
            // backend is used afterwards.
            vbclient = Clients.Clients_Update(server, login, password, database, convertToVBClient(cli));
                    

            if (vbclient.int_Error == true)
            {
                // Any update failure surfaces as 404, whereas clients_create reports its failures
                // as 422.
                throw new WebFaultException<XmlElement>(BuildErrors(vbclient.int_ErrorDesc), HttpStatusCode.NotFound);
            }
            return convertFromVBClient(vbclient);
        }

        //apikey= API_KEY
        //page: Indicates the page per resource should be fetched
        //per_page: Indicates the number of resource per requested page
        public clients clients_list_all(String api_key, int page, int per_page)//get the all clients
        {
            // Returns one page of all clients. Paging is done here, in memory, over the full array
            // from Clients_ListAll: page and per_page both 0 means no paging; otherwise a 0 page
            // becomes 1 and a 0 per_page becomes 10.
            clients retorno = new clients();

            // EJECUTAR PROCEDIMENTO QUE OBTEM OS DADOS PARA PODER LER


            String server = "", login = "", password = "", database = "";
            bool mostrar_todas = false;
            // Decided before the defaults below overwrite the zeros. page=0 alone still pages
            // (page 1 is returned), and per_page=0 alone gives pages of 10.
            if (page == 0 && per_page == 0) mostrar_todas = true;
            if (page == 0) page = 1;
            if (per_page == 0) per_page = 10;
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }

            Clientes Clients = new Clientes();
            try
            {
                // Clients_ListAll takes the connection values by ref and returns an untyped Array;
                // each element is cast to cClient below, so an element of another type throws
                // InvalidCastException.
                Array clientes = Clients.Clients_ListAll(
                    ref server,
                    ref login,
                    ref password,
                    ref database);

                // curr_line is the 1-based slot the next element takes on curr_page. With per_page
                // 3: elements 1 to 3 see curr_line 1, 2, 3 and stay on page 1; element 4 sees 4 >
                // 3, so the page becomes 2 and the line restarts at 1; elements 4 to 6 form page 2
                // and element 7 opens page 3.
                int curr_page = 1;
                int curr_line = 1;
                foreach (object x in clientes)
                {
                    if (!mostrar_todas)
                    {
                        // The rollover test runs before the increment, so it sees the slot number
                        // of the current element.
                        if (curr_line > per_page)
                        {
                            curr_line = 1;
                            curr_page++;
                        }
                        curr_line++;
                    }

                    // A page number past the end matches nothing and yields an empty list; the
                    // loop still walks the whole array either way.
                    if (curr_page == page || mostrar_todas)
                    {
                        retorno.Add(convertFromVBClient((cClient)x));

                    }

                }//end foreach


            }
            catch
                (Exception ex)
            {

                // No translation into a WebFaultException happens here; whatever the listing or
                // the conversion throws reaches WCF as an ordinary exception.
                throw ex;
            }

            return retorno;

        }


        /// <summary>
        /// Looks up one client by name. A miss answers 404 with no body, unlike clients_get.
        /// invoice_create and invoice_update call this after a failed code lookup and catch the
        /// exception to carry on.
        /// </summary>
        public client clients_find_by_name(String api_key, String client_name)
        {
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }

            VerbaService.Clientes Clients = new VerbaService.Clientes();
            VerbaService.cClient vbClient;
            vbClient = Clients.getClientByName(server, login, password, database, client_name);
            if (!vbClient.int_Error)
            {
                return convertFromVBClient(vbClient);
            }

            else
                throw new WebFaultException(HttpStatusCode.NotFound);

        }

        /// <summary>
        /// Looks up by client code through getClientByID, the same backend call clients_get uses; a
        /// miss answers 404 with no body. The invoice handlers call this first when resolving a
        /// document's client.
        /// </summary>
        public client clients_find_by_code(String api_key, String client_code)
        {
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }

            VerbaService.Clientes Clients = new VerbaService.Clientes();
            VerbaService.cClient vbClient;
            vbClient = Clients.getClientByID(server, login, password, database, client_code);
            if (vbClient.int_Error == true)
            {
                throw new WebFaultException(HttpStatusCode.NotFound);
            }

            return convertFromVBClient(vbClient);
        }


               

        
        /// <summary>
        /// Lists one client's invoices by delegating to clients_list_invoices with a new, empty
        /// filter; page and per_page pass through unchanged.
        /// </summary>
        public client_invoices clients_list_allinvoices(String api_key, String client_id, int page, int per_page)
        {
            return clients_list_invoices(api_key, client_id, new filter(), page, per_page);
        }

        /// <summary>
        /// Normalizes fourteen text fields of a posted client through MainMod.checkString with the
        /// flag true, changing the given object and returning it. id and preferred_contact are not
        /// touched here.
        /// </summary>
        private client CheckClient(client see) {
            //try to make all variables detected in the pdf dessigner template render correctly
            see.address = ObbeRixCom.MainMod.checkString(see.address,true);
            see.city = ObbeRixCom.MainMod.checkString(see.city, true);
            see.code = ObbeRixCom.MainMod.checkString(see.code, true);
            see.country = ObbeRixCom.MainMod.checkString(see.country, true);
            see.email = ObbeRixCom.MainMod.checkString(see.email, true);
            see.fax = ObbeRixCom.MainMod.checkString(see.fax, true);
            see.fiscal_id = ObbeRixCom.MainMod.checkString(see.fiscal_id, true);
            see.language = ObbeRixCom.MainMod.checkString(see.language, true);
            see.name = ObbeRixCom.MainMod.checkString(see.name, true);
            see.observations = ObbeRixCom.MainMod.checkString(see.observations, true);
            see.phone = ObbeRixCom.MainMod.checkString(see.phone, true);
            see.postal_code = ObbeRixCom.MainMod.checkString(see.postal_code, true);
            see.send_options = ObbeRixCom.MainMod.checkString(see.send_options, true);
            see.website = ObbeRixCom.MainMod.checkString(see.website, true);
            return see;
        }

        /// <summary>
        /// Creates a tax through Iva.Tax_Create. The tax parameter is replaced by one parsed from
        /// the raw request by processTaxFromRequest, and this parse runs before the api_key check,
        /// so a body that cannot be parsed throws before a 401 could be returned. Success sets 201
        /// Created.
        /// </summary>
        public tax taxes_create(String api_key, tax tax)
        {
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);

            string requestXML = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();
            tax = processTaxFromRequest(requestXML);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }

            VerbaService.cTax vbTax = ConvertToVBTax(tax);
            Iva iva = new VerbaService.Iva();
            VerbaService.cTax newTax;
            // The tax goes through ConvertToVBTax, which runs CheckTax on it first; an empty
            // string is passed in the slot before the tax.
            newTax = iva.Tax_Create(server, login, password, database, "", vbTax);
            // The reply is converted before int_Error is checked, so even a failed result is read
            // by ConvertFromVBTax, which tolerates null text fields.
            tax t = ConvertFromVBTax(newTax);
                        

            if (newTax.int_Error)
            {
                throw new WebFaultException<XmlElement>(BuildErrors(newTax.int_ErrorDesc), (HttpStatusCode)422);
            }
            // set status code to created
            WebOperationContext ctx = WebOperationContext.Current;
            ctx.OutgoingResponse.StatusCode = HttpStatusCode.Created;
            return t;

        }


        /// <summary>
        /// Reads a tax by its code through getTaxByCodigo, using the URL taxid as that code.
        /// Failures answer 404 with an &lt;errors&gt; body.
        /// </summary>
        public tax taxes_get(String api_key, String taxid)
        {
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }

            VerbaService.Iva iva = new VerbaService.Iva();
            VerbaService.cTax tax;
            tax = iva.getTaxByCodigo(server, login, password, database, taxid);
            if (tax.int_Error)
            {
                
                throw new WebFaultException<XmlElement>(BuildErrors(tax.int_ErrorDesc), HttpStatusCode.NotFound);
            }

            return ConvertFromVBTax(tax);


        }

        /// <summary>
        /// Tax edits are refused outright: each call answers 405 with a fixed message, without
        /// reading the api_key or the body.
        /// </summary>
        public tax taxes_update(String api_key, String taxid, tax tx)
        {
            throw new WebFaultException<XmlElement>(BuildErrors("Altere os impostos no Verba!"), HttpStatusCode.MethodNotAllowed);
        }

        /// <summary>
        /// Normalizes an item before conversion: text fields through checkString, unit_price
        /// through MainMod.drdecimal, and the tax either normalized by CheckTax or, when absent,
        /// replaced by a new empty tax so that ConvertToVBTax always receives an object.
        /// </summary>
        private item CheckItem(item see) {
            see.description = ObbeRixCom.MainMod.checkString(see.description, true);
            see.id = ObbeRixCom.MainMod.checkString(see.id, true);
            see.name = ObbeRixCom.MainMod.checkString(see.name, true);
            see.unit = ObbeRixCom.MainMod.checkString(see.unit, true);      
            see.unit_price = MainMod.drdecimal(see.unit_price);
            if (see.tax != null)
            {
                see.tax = CheckTax(see.tax);
            }
            else 
            {
                tax newTax = new tax();
                see.tax = newTax;
            }

            return see;
        }

        /// <summary>
        /// Normalizes a tax's text fields in place; default_tax uses checkString with the flag true
        /// while name and region use the one-argument form. id and value pass through unchanged.
        /// ConvertToVBTax calls this on every tax it converts.
        /// </summary>
        private tax CheckTax(tax see) {
            see.default_tax = ObbeRixCom.MainMod.checkString(see.default_tax,true);
            see.name = ObbeRixCom.MainMod.checkString(see.name);
            see.region = ObbeRixCom.MainMod.checkString(see.region);            
            return see;
        }
              
        /// <summary>
        /// Creates a product. The item parameter is replaced by one parsed from the raw request,
        /// normalized by CheckItem and converted to cItem. A backend failure answers 422; success
        /// returns the stored product in item_pro form, with no 201 status set here.
        /// </summary>
        public item_pro items_create(String api_key, item it)
        {
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {

                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }

            string requestXML = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();
            // Re-parsing keeps only the fields processItemFromRequest recognizes (id, name,
            // description, unit, discount, tax, unit_price, quantity), even where the deserializer
            // filled others.
            it = processItemFromRequest(requestXML);
            it = CheckItem(it);
            VerbaService.Produtos Produtos = new VerbaService.Produtos();
            VerbaService.cItem vbnewItem;
            vbnewItem = Produtos.Items_Create(server, login, password, database, convertToVBItem(it));

            if (vbnewItem.int_Error)
            {               
                throw new WebFaultException<XmlElement>(BuildErrors(vbnewItem.int_ErrorDesc), (HttpStatusCode)422);
            }

           return convertFromVBItemPro(vbnewItem);

        }
      

        /// <summary>
        /// Fetches a product by id through Items_getItemByID; errors answer 404 with an
        /// &lt;errors&gt; body.
        /// </summary>
        public item_pro items_get(String api_key, String itemid)
        {
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }

            VerbaService.Produtos produtos = new Produtos();
            VerbaService.cItem getitem;
            getitem = produtos.Items_getItemByID(server, login, password, database, itemid);
            if (getitem.int_Error)
            {
                throw new WebFaultException<XmlElement>(BuildErrors(getitem.int_ErrorDesc), HttpStatusCode.NotFound);
            }

            return convertFromVBItemPro(getitem);
        }

        /// <summary>
        /// Same request flow as items_create, but the URL itemid replaces the parsed id, so an id
        /// in the body never chooses the record. Backend errors answer 405 with an &lt;errors&gt;
        /// body.
        /// </summary>
        public item_pro items_update(String api_key, String itemid, item it)
        {
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }

            string requestXML = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();
            it = processItemFromRequest(requestXML);
            it = CheckItem(it);
            // Assigned after CheckItem, so the URL id itself does not pass through checkString.
            it.id = itemid;

            VerbaService.Produtos produtos = new Produtos();
            VerbaService.cItem vbupdatedItem;
            vbupdatedItem = produtos.Items_Update(server, login, password, database, convertToVBItem(it));

            if (vbupdatedItem.int_Error)
            {
                throw new WebFaultException<XmlElement>(BuildErrors(vbupdatedItem.int_ErrorDesc), HttpStatusCode.MethodNotAllowed);
            }

            return convertFromVBItemPro(vbupdatedItem);
            

        }

        /// <summary>
        /// Deletes a product. Items_Delete returns a status text: "ok" in any letter case after
        /// trimming means success and 200. Any other text becomes the error body; a leading "401"
        /// or "422" picks that status and is removed from the message, and other text gives 422.
        /// Example: "401 denied" gives status 401 with message " denied".
        /// </summary>
        public void items_delete(String api_key, String itemid)
        {
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }
            VerbaService.Produtos produtos = new Produtos();           

            String r = produtos.Items_Delete(server, login, password, database, itemid).Trim();
            if (r.ToLower().Equals("ok"))
            {
                WebOperationContext ctx = WebOperationContext.Current;
                ctx.OutgoingResponse.StatusCode = HttpStatusCode.OK;
            }
            else
            {
                // 422 is the status for replies without a recognized prefix, so the "422" branch
                // only changes the message.
                int code = 422;

                if (r.ToLower().StartsWith("401"))
                {
                    code = 401;
                    r = r.Replace("401", "");         
                }
                else if (r.ToLower().StartsWith("422"))
                {
                    code = 422;
                    r = r.Replace("422", "");         
                }
                throw new WebFaultException<XmlElement>(BuildErrors(r), (HttpStatusCode)code);
            }
            
        }
     
              

        /// <summary>
        /// Creates a document of any type. Client and items are parsed again from the raw request;
        /// the client is resolved against stored records by code, then by name, and selected
        /// request fields override the stored ones. The type defaults to "invoice",
        /// Doc_Create_Update is called with an empty document id, and the reply gets a permalink.
        /// Every typed *_create endpoint comes through here.
        /// </summary>
        public invoice invoice_create(String api_key, invoice tempinvoice)
        {
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }

            string requestXML = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();

            // processClientFromRequest reads the <client> element of the body; its result stays
            // the document's client unless a stored match replaces it below.
            client temp_client = processClientFromRequest(requestXML);

            tempinvoice.client = temp_client;

            // Lookups run only when a code was sent; a request with a name but no code keeps the
            // parsed client without any name search.
            if (temp_client.code.Length > 0)
            {
                client temp = null;
                try
                {
                    // clients_find_by_code throws a 404 WebFaultException when nothing matches;
                    // the catch leaves temp null, which sends control to the name search.
                    temp = clients_find_by_code(api_key, temp_client.code);
                }
                catch (Exception e)
                {
                    string s = e.Message;
                }

                if (temp != null)
                {
                    tempinvoice.client = temp;
                }
                else
                {
                    // The name search is the fallback for an unknown code; a match is used only
                    // when it carries an id.
                    if (temp_client.name.Length > 0)
                    {
                        try
                        {
                            temp = clients_find_by_name(api_key, temp_client.name);
                        }
                        catch { }

                        if (temp != null)
                        {
                            if (temp.id != null)
                            {
                                tempinvoice.client = temp;
                            }
                        }
                    }
                }
            }

            //capute and rewrite client data to the tempinvoice.client (data from verba)

            if (temp_client.name.Trim().Length > 0)
            {
                // This and the next five blocks copy non-blank request values of name, fiscal_id,
                // country, address, city and postal_code over the resolved client; email, phone
                // and other fields keep the stored values. When no stored client was found,
                // tempinvoice.client is temp_client itself and these copies change nothing.
                tempinvoice.client.name = temp_client.name;
            }


            if (temp_client.fiscal_id.Trim().Length > 0)
            {
                tempinvoice.client.fiscal_id = temp_client.fiscal_id;
            }
            



            if (temp_client.country.Trim().Length > 0)
            {
                tempinvoice.client.country = temp_client.country;
            }

            if (temp_client.address.Trim().Length > 0)
            {
                tempinvoice.client.address = temp_client.address;
            }
           

            if (temp_client.city.Trim().Length > 0)
            {
                tempinvoice.client.city = temp_client.city;
            }

            if (temp_client.postal_code.Trim().Length > 0)
            {
                tempinvoice.client.postal_code = temp_client.postal_code;
            }


            // Items come only from the <items> element of the raw request; a body without one
            // gives the document an empty item list.
            tempinvoice.items = processItemsFromRequest(requestXML);

            // type is null when the body omits it; null and empty both end as "invoice" after
            // these two steps, while the typed endpoints arrive with their own value already set.
            if (tempinvoice.type == null)
            {
                tempinvoice.type = "";
            }


            // whe are goning to forse the type "invoice", if none other was define
            if (tempinvoice.type.Equals(""))
            {
                tempinvoice.type = "invoice";
            }


            VerbaService.Docs Docs = new VerbaService.Docs();
            VerbaService.cInvoice vbnewinvoice;
            // An empty document id makes this a create; invoice_update passes its id to the same
            // call.
            vbnewinvoice = Docs.Doc_Create_Update(server, login, password, database, "", tempinvoice.type, ConvertToVBInvoice(tempinvoice));

            if (vbnewinvoice.int_Error == true)
            {
                WebOperationContext ctx = WebOperationContext.Current;
                // The status is set on the outgoing response and again by the exception itself;
                // both carry 422.
                ctx.OutgoingResponse.StatusCode = (HttpStatusCode)422;

                throw new WebFaultException<XmlElement>(BuildErrors(vbnewinvoice.int_ErrorDesc), (HttpStatusCode)422);
            }

            invoice newinvoice = ConvertFromVBInvoice(vbnewinvoice);


            bool DocCli = false;

            // A returned document with zero items gets a permalink under receipts instead of
            // documents.
            if (newinvoice.items.Count == 0)
            {
                DocCli = true;
            }

            newinvoice.permalink = BuildPermalink(tempinvoice.type, newinvoice.id, api_key, DocCli); //generate the permalink document url


            return newinvoice;
        }

        /// <summary>
        /// Builds the document URL as &lt;server
        /// path&gt;/VeWebService/&lt;folder&gt;/&lt;id&gt;.xml, with the server path from
        /// MainMod.getServerHttpPath and the folder "receipts" when DocCli is true, "documents"
        /// otherwise. Example: id 15 with DocCli false gives &lt;server
        /// path&gt;/VeWebService/documents/15.xml.
        /// </summary>
        private string BuildPermalink(string type, string id, string apikey, bool DocCli)
        {
            string param = "documents";
            if (DocCli) {
                param = "receipts";
            }

           return String.Format("{0}/VeWebService/{1}/{2}.xml",MainMod.getServerHttpPath(), param,id); 
        }

        /// <summary>
        /// Wraps a message as &lt;errors&gt;&lt;error&gt;message&lt;/error&gt;&lt;/errors&gt; in a
        /// new XmlDocument and returns the root element, the detail type the
        /// WebFaultException&lt;XmlElement&gt; throws use. The text goes through InnerText, so
        /// markup characters in the message are escaped rather than parsed.
        /// </summary>
        private XmlElement BuildErrors(string errorMessage)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement errors = doc.CreateElement("errors");
            doc.AppendChild(errors);
            XmlElement error = doc.CreateElement("error");
            error.InnerText = errorMessage;
            errors.AppendChild(error);

            return doc.DocumentElement;
        }

        /// <summary>
        /// Plain invoice lookup: delegates to the type-filtered overload with the type "invoice".
        /// </summary>
        public invoice invoice_get(String api_key, string invoice_id)
        {
            return invoice_get(api_key, invoice_id, "invoice");
        }

        /// <summary>
        /// Updates an existing document by id. Client and items are resolved from the raw request
        /// as in invoice_create, but any exception while doing so becomes 400 with the message as a
        /// plain string body. Doc_Create_Update receives invoice_id, which makes the same backend
        /// call an update.
        /// </summary>
        public invoice invoice_update(String api_key, string invoice_id, invoice tempinvoice)
        {
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }
            // Only null is replaced; an empty type string is sent to the backend as it is.
            if (tempinvoice.type == null)
            {
                tempinvoice.type = "invoice";
            }
            string requestXML = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();
            try
            {
                client temp_client = processClientFromRequest(requestXML);

                // Same code-then-name resolution as invoice_create, except that a name match is
                // used without checking its id.
                if (temp_client.code.Length > 0)
                {
                    client temp = null;
                    try
                    {
                        temp = clients_find_by_code(api_key, temp_client.code);
                    }
                    catch
                    {

                    }

                    if (temp != null)
                    {
                        tempinvoice.client = temp;
                    }
                    else
                    {
                        if (temp_client.name.Length > 0)
                        {
                            try
                            {
                                temp = clients_find_by_name(api_key, temp_client.name);
                            }
                            catch
                            {

                            }

                            if (temp != null)
                            {
                                tempinvoice.client = temp;
                            }
                        }
                    }
                }

                // With no stored match and no client in the deserialized body, the parsed client
                // is used; a deserialized client, when present, is kept and then overridden field
                // by field below.
                if (tempinvoice.client == null)
                {
                    tempinvoice.client = temp_client;
                }

                //capute and rewrite client data to the tempinvoice.client (data from verba)
                if (temp_client.name.Trim().Length > 0)
                {
                    tempinvoice.client.name = temp_client.name;
                }


                if (temp_client.fiscal_id.Trim().Length > 0)
                {
                    tempinvoice.client.fiscal_id = temp_client.fiscal_id;
                }
                if (temp_client.country.Trim().Length > 0)
                {
                    tempinvoice.client.country = temp_client.country;
                }
                if (temp_client.address.Trim().Length > 0)
                {
                    tempinvoice.client.address = temp_client.address;
                }


                if (temp_client.city.Trim().Length > 0)
                {
                    tempinvoice.client.city = temp_client.city;
                }


                if (temp_client.postal_code.Trim().Length > 0)
                {
                    tempinvoice.client.postal_code = temp_client.postal_code;
                }

                // Items are always replaced by the parsed list, even when the body has no <items>
                // element.
                tempinvoice.items = processItemsFromRequest(requestXML);
            }
            catch (Exception e)
            {
                // Because the whole parse sits in this try, a body that is not valid XML comes
                // back as 400 with the parser's message.
                throw new WebFaultException<string>(e.Message, HttpStatusCode.BadRequest);
            }
            

            VerbaService.Docs Docs = new VerbaService.Docs();
            VerbaService.cInvoice vbnewinvoice;
            vbnewinvoice = Docs.Doc_Create_Update(server, login, password, database, invoice_id, tempinvoice.type, ConvertToVBInvoice(tempinvoice));

            if (vbnewinvoice.int_Error == true)
            {
                WebOperationContext ctx = WebOperationContext.Current;
                ctx.OutgoingResponse.StatusCode = (HttpStatusCode)422;
                // Builds the same <errors><error> shape that BuildErrors returns, inline.
                XmlDocument doc = new XmlDocument();
                XmlElement errors = doc.CreateElement("errors");
                doc.AppendChild(errors);
                XmlElement error = doc.CreateElement("error");
                error.InnerText = vbnewinvoice.int_ErrorDesc;
                errors.AppendChild(error);

                throw new WebFaultException<XmlElement>(doc.DocumentElement, (HttpStatusCode)422);
            }

            invoice newinvoice = ConvertFromVBInvoice(vbnewinvoice);

            bool DocCli = false;

            // Same zero-items rule as invoice_create decides between the receipts and documents
            // permalink.
            if (newinvoice.items.Count == 0)
            {
                DocCli = true;
            }

            newinvoice.permalink = BuildPermalink(tempinvoice.type, newinvoice.id, api_key, DocCli);


            return newinvoice;
        }

        /// <summary>
        /// Lists invoices only: the full overload receives "invoice" as its third argument, with
        /// blank strings and zeros for every other argument.
        /// </summary>
        public invoices invoice_listall(String api_key)
        {
            return invoice_listall(api_key, "", "invoice", "", "", "", "", "", "", "", 0, 0);
        }


        /// <summary>
        /// Changes the state of a document through Doc_ChangeState, sending the id, state and
        /// payment_mechanism from the body after checkString. Failures answer 422 with the error
        /// text as a plain string body rather than an &lt;errors&gt; document. Every typed
        /// *_changestate endpoint lands here.
        /// </summary>
        public void invoice_changestate(String api_key, String invoice_id, invoice_changestate inv)
        {
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }

            inv.message = ObbeRixCom.MainMod.checkString(inv.message);
            inv.state = ObbeRixCom.MainMod.checkString(inv.state);
            inv.payment_mechanism = ObbeRixCom.MainMod.checkString(inv.payment_mechanism);
            VerbaService.Docs Docs = new VerbaService.Docs();
            VerbaService.cInvoice vbinvoice;
            vbinvoice = Docs.Doc_ChangeState(server, login, password, database, "", invoice_id, inv.state, inv.payment_mechanism);

            if (vbinvoice.int_Error)
            {
                throw new WebFaultException<string>(vbinvoice.int_ErrorDesc, (HttpStatusCode)422);
            }


        }

        #region InvoiceReceipt
        // INVOICERECEIPT
        //---------------------------------------------------------------------------------------------


        public invoice_receipt invoicereceipt_create(String api_key, invoice_receipt inv)
        {
            // Setting the type first means invoice_create skips its "invoice" default; the shared
            // result is then copied into the invoice_receipt shape.
            inv.type = "invoicereceipt";
            return Invoice_To_InvoiceReceipt(this.invoice_create(api_key, inv));
        }

        public invoice_receipt invoicereceipt_update(String api_key, string invoice_receipt_id, invoice_receipt tempinvoice)
        {
            tempinvoice.type = "invoicereceipt";
            // The type is forced before the shared update flow runs, so the body cannot change it.
            return Invoice_To_InvoiceReceipt(this.invoice_update(api_key, invoice_receipt_id, tempinvoice));

        }

        public invoice_receipt invoicereceipt_get(String api_key, string invoice_receipt_id)
        {
            // The type string limits the lookup to invoice receipts.
            return Invoice_To_InvoiceReceipt(this.invoice_get(api_key, invoice_receipt_id, "invoicereceipt"));
        }

        public invoice_receipts invoicereceipt_listall(String api_key)
        {
            // Converts each entry of the type-filtered invoice list; an empty list gives an empty
            // result.
            invoice_receipts retorno = new invoice_receipts();
            invoices all = this.invoice_listall(api_key, "", "invoicereceipt", "", "", "", "", "", "", "", 0, 0);
            for (int i = 0; i < all.Count; i++)
            {
                retorno.Add(Invoice_To_InvoiceReceipt(all[i]));
            }

            return retorno;
        }

        public void invoicereceipt_changestate(String api_key, string invoice_receipt_id, invoice_receipt_changestate inv)
        {
            // The invoice_receipt_changestate argument is accepted where invoice_changestate is
            // expected, so all state changes share one code path.
            this.invoice_changestate(api_key, invoice_receipt_id, inv);
        }
        #endregion

        #region SimplifiedInvoice
        //---------------------------------------------------------------------------------------------

        // simplifiedinvoice
        //----------------------------------------------------------------------------
        public simplified_invoice simplifiedinvoice_create(String api_key, simplified_invoice inv)
        {
            // Same pattern as invoice receipts with the type "simplifiedinvoice": set the type,
            // delegate, copy into a simplified_invoice.
            inv.type = "simplifiedinvoice";
            return Invoice_To_SimplifiedInvoice(this.invoice_create(api_key, inv));
        }

        public simplified_invoice simplifiedinvoice_update(String api_key, string simplified_invoice_id, simplified_invoice tempinvoice)
        {
            tempinvoice.type = "simplifiedinvoice";
            // Update with the type pinned to "simplifiedinvoice" before delegating.
            return Invoice_To_SimplifiedInvoice(this.invoice_update(api_key, simplified_invoice_id, tempinvoice));

        }

        public simplified_invoice simplifiedinvoice_get(String api_key, string simplified_invoice_id)
        {
            // Lookup filtered by the "simplifiedinvoice" type string.
            return Invoice_To_SimplifiedInvoice(this.invoice_get(api_key, simplified_invoice_id, "simplifiedinvoice"));
        }

        public simplified_invoices simplifiedinvoice_listall(String api_key)
        {
            // Typed copy of the "simplifiedinvoice" listing, one conversion per entry.
            simplified_invoices retorno = new simplified_invoices();
            invoices all = this.invoice_listall(api_key, "", "simplifiedinvoice", "", "", "", "", "", "", "", 0, 0);
            for (int i = 0; i < all.Count; i++)
            {
                retorno.Add(Invoice_To_SimplifiedInvoice(all[i]));
            }

            return retorno;
        }

        public void simplifiedinvoice_changestate(String api_key, string simplified_invoice_id, simplified_invoice_changestate inv)
        {
            // Shares the invoice state-change path.
            this.invoice_changestate(api_key, simplified_invoice_id, inv);
        }
        #endregion

        #region CreditNote
        //---------------------------------------------------------------------------------------------

        // creditnote
        public credit_note creditnote_create(String api_key, credit_note inv)
        {
            // Credit notes reuse the invoice flow with the type "creditnote".
            inv.type = "creditnote";
            return Invoice_To_CreditNote(this.invoice_create(api_key, inv));
        }

        public credit_note creditnote_update(String api_key, string credit_note_id, credit_note tempinvoice)
        {
            tempinvoice.type = "creditnote";
            // Update with the type pinned to "creditnote".
            return Invoice_To_CreditNote(this.invoice_update(api_key, credit_note_id, tempinvoice));

        }

        public credit_note creditnote_get(String api_key, string credit_note_id)
        {
            // Lookup filtered by the "creditnote" type string.
            return Invoice_To_CreditNote(this.invoice_get(api_key, credit_note_id, "creditnote"));
        }

        public credit_notes creditnote_listall(String api_key)
        {
            // Typed copy of the "creditnote" listing.
            credit_notes retorno = new credit_notes();
            invoices all = this.invoice_listall(api_key, "", "creditnote", "", "", "", "", "", "", "", 0, 0);
            for (int i = 0; i < all.Count; i++)
            {
                retorno.Add(Invoice_To_CreditNote(all[i]));
            }

            return retorno;
        }

        public void creditnote_changestate(String api_key, string credit_note_id, credit_note_changestate inv)
        {
            // Shares the invoice state-change path.
            this.invoice_changestate(api_key, credit_note_id, inv);
        }
        #endregion

        #region DebitNote
        //---------------------------------------------------------------------------------------------

        // debitnote
        public debit_note debitnote_create(String api_key, debit_note inv)
        {
            // Debit notes reuse the invoice flow with the type "debitnote".
            inv.type = "debitnote";
            return Invoice_To_DebitNote(this.invoice_create(api_key, inv));
        }

        public debit_note debitnote_update(String api_key, string debit_note_id, debit_note tempinvoice)
        {
            tempinvoice.type = "debitnote";
            // Update with the type pinned to "debitnote".
            return Invoice_To_DebitNote(this.invoice_update(api_key, debit_note_id, tempinvoice));

        }

        public debit_note debitnote_get(String api_key, string debit_note_id)
        {
            // Lookup filtered by the "debitnote" type string.
            return Invoice_To_DebitNote(this.invoice_get(api_key, debit_note_id, "debitnote"));
        }

        public debit_notes debitnote_listall(String api_key)
        {
            debit_notes retorno = new debit_notes();
            // Typed copy of the "debitnote" listing.
            invoices all = this.invoice_listall(api_key, "", "debitnote", "", "", "", "", "", "", "", 0, 0);
            for (int i = 0; i < all.Count; i++)
            {
                retorno.Add(Invoice_To_DebitNote(all[i]));
            }

            return retorno;
        }

        public void debitnote_changestate(String api_key, string credit_note_id, debit_note_changestate inv)
        {
            // The id parameter is forwarded unchanged to the invoice state-change path.
            this.invoice_changestate(api_key, credit_note_id, inv);
        }
        #endregion

        #region Transport
        //---------------------------------------------------------------------------------------------

        // WayBill
        public transport transports_create(String api_key, transport inv)
        {
            // Transport documents reuse the invoice flow with the type "transport".
            inv.type = "transport";
            return Invoice_To_Transport(this.invoice_create(api_key, inv));
        }

        public transport transports_update(String api_key, string transport_id, transport tempinvoice)
        {
            tempinvoice.type = "transport";
            // Update with the type pinned to "transport".
            return Invoice_To_Transport(this.invoice_update(api_key, transport_id, tempinvoice));

        }

        public transport transports_get(String api_key, string transport_id)
        {
            // Lookup filtered by the "transport" type string.
            return Invoice_To_Transport(this.invoice_get(api_key, transport_id, "transport"));
        }

        public transports transports_listall(String api_key)
        {
            transports retorno = new transports();
            // Typed copy of the "transport" listing.
            invoices all = this.invoice_listall(api_key, "", "transport", "", "", "", "", "", "", "", 0, 0);
            for (int i = 0; i < all.Count; i++)
            {
                retorno.Add(Invoice_To_Transport(all[i]));
            }

            return retorno;
        }

        public void transports_changestate(String api_key, string transport_id, transport_changestate inv)
        {
            // Shares the invoice state-change path.
            this.invoice_changestate(api_key, transport_id, inv);
        }
        #endregion

        #region Shipping
        //---------------------------------------------------------------------------------------------

        // shipping
        public shipping shippings_create(String api_key, shipping inv)
        {
            // Shipping documents reuse the invoice flow with the type "shipping".
            inv.type = "shipping";
            return Invoice_To_Shipping(this.invoice_create(api_key, inv));
        }

        public shipping shippings_update(String api_key, string shipping_id, shipping tempinvoice)
        {
            tempinvoice.type = "shipping";
            // Update with the type pinned to "shipping".
            return Invoice_To_Shipping(this.invoice_update(api_key, shipping_id, tempinvoice));

        }

        public shipping shippings_get(String api_key, string shipping_id)
        {
            // Lookup filtered by the "shipping" type string.
            return Invoice_To_Shipping(this.invoice_get(api_key, shipping_id, "shipping"));
        }

        public shippings shippings_listall(String api_key)
        {
            shippings retorno = new shippings();
            // Typed copy of the "shipping" listing.
            invoices all = this.invoice_listall(api_key, "", "shipping", "", "", "", "", "", "", "", 0, 0);
            for (int i = 0; i < all.Count; i++)
            {
                retorno.Add(Invoice_To_Shipping(all[i]));
            }

            return retorno;
        }

        public void shippings_changestate(String api_key, string shipping_id, shipping_changestate inv)
        {
            // Shares the invoice state-change path.
            this.invoice_changestate(api_key, shipping_id, inv);
        }
        #endregion

        #region Devolution
        //---------------------------------------------------------------------------------------------


        // devolution
        public devolution devolutions_create(String api_key, devolution inv)
        {
            // Devolutions reuse the invoice flow with the type "devolution".
            inv.type = "devolution";
            return Invoice_To_Devolution(this.invoice_create(api_key, inv));
        }

        public devolution devolutions_update(String api_key, string devolution_id, devolution tempinvoice)
        {
            tempinvoice.type = "devolution";
            // Update with the type pinned to "devolution".
            return Invoice_To_Devolution(this.invoice_update(api_key, devolution_id, tempinvoice));

        }

        public devolution devolutions_get(String api_key, string devolution_id)
        {
            // Lookup filtered by the "devolution" type string.
            return Invoice_To_Devolution(this.invoice_get(api_key, devolution_id, "devolution"));
        }

        public devolutions devolutions_listall(String api_key)
        {
            devolutions retorno = new devolutions();
            // Typed copy of the "devolution" listing.
            invoices all = this.invoice_listall(api_key, "", "devolution", "", "", "", "", "", "", "", 0, 0);
            for (int i = 0; i < all.Count; i++)
            {
                retorno.Add(Invoice_To_Devolution(all[i]));
            }

            return retorno;
        }

        public void devolutions_changestate(String api_key, string devolution_id, devolution_changestate inv)
        {
            // Shares the invoice state-change path.
            this.invoice_changestate(api_key, devolution_id, inv);
        }
        #endregion

        #region Quote
        //---------------------------------------------------------------------------------------------

        // quote
        public quote quotes_create(String api_key, quote inv)
        {
            // Quotes reuse the invoice flow with the type "quote"; the permalink rule of
            // invoice_create applies to them too.
            inv.type = "quote";
            return Invoice_To_Quote(this.invoice_create(api_key, inv));
        }

        public quote quotes_update(String api_key, string quote_id, quote tempinvoice)
        {
            tempinvoice.type = "quote";
            // Update with the type pinned to "quote".
            return Invoice_To_Quote(this.invoice_update(api_key, quote_id, tempinvoice));

        }

        public quote quotes_get(String api_key, string quote_id)
        {
            // Lookup filtered by the "quote" type string.
            return Invoice_To_Quote(this.invoice_get(api_key, quote_id, "quote"));
        }

        public quotes quotes_listall(String api_key)
        {
            quotes retorno = new quotes();
            // Typed copy of the "quote" listing.
            invoices all = this.invoice_listall(api_key, "", "quote", "", "", "", "", "", "", "", 0, 0);
            for (int i = 0; i < all.Count; i++)
            {
                retorno.Add(Invoice_To_Quote(all[i]));
            }

            return retorno;
        }

        public void quotes_changestate(String api_key, string quote_id, quote_changestate inv)
        {
            // Shares the invoice state-change path.
            this.invoice_changestate(api_key, quote_id, inv);
        }
        #endregion

        #region Proforma
        //---------------------------------------------------------------------------------------------

        // proforma
        public proforma proformas_create(String api_key, proforma inv)
        {
            // Proformas reuse the invoice flow with the type "proforma".
            inv.type = "proforma";
            return Invoice_To_Proforma(this.invoice_create(api_key, inv));
        }

        public proforma proformas_update(String api_key, string proforma_id, proforma tempinvoice)
        {
            tempinvoice.type = "proforma";
            // Update with the type pinned to "proforma".
            return Invoice_To_Proforma(this.invoice_update(api_key, proforma_id, tempinvoice));

        }

        public proforma proformas_get(String api_key, string proforma_id)
        {
            // Lookup filtered by the "proforma" type string.
            return Invoice_To_Proforma(this.invoice_get(api_key, proforma_id, "proforma"));
        }

        public proformas proformas_listall(String api_key)
        {
            proformas retorno = new proformas();
            // Typed copy of the "proforma" listing.
            invoices all = this.invoice_listall(api_key, "", "proforma", "", "", "", "", "", "", "", 0, 0);
            for (int i = 0; i < all.Count; i++)
            {
                retorno.Add(Invoice_To_Proforma(all[i]));
            }

            return retorno;
        }

        public void proformas_changestate(String api_key, string proforma_id, proforma_changestate inv)
        {
            // Shares the invoice state-change path.
            this.invoice_changestate(api_key, proforma_id, inv);
        }

        #endregion

        

        public void generate_pdf(String api_key, String invoice_id, bool second_copy)
        {
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }
        }

        /// <summary>
        /// Renders a document to a PDF file through Docs.CreatePDF and returns its bytes. The file
        /// is read fully into memory, deleted, and a MemoryStream over the buffer is returned, so
        /// the response does not depend on the file. An exception from CreatePDF answers 500 with
        /// its message; a returned path with no file answers 404.
        /// </summary>
        public System.IO.Stream get_PDF(String api_key, String invoice_id, bool second_copy)
        {
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }

            string FileName = "";
            try
            {
                VerbaService.Docs Docs = new VerbaService.Docs();
                // An empty string is passed where sendByEmail passes a folder from getConfigPath;
                // second_copy passes straight through, and the printer setting comes from
                // MainMod.getConfigPrinter.
                FileName = Docs.CreatePDF(server, login, password, database, invoice_id, "", second_copy, MainMod.getConfigPrinter());

            }
            catch (Exception e)
            {
                throw new WebFaultException<string>(e.Message, HttpStatusCode.InternalServerError);
            }

            if (File.Exists(FileName))
            {
                WebOperationContext ctx = WebOperationContext.Current;
                ctx.OutgoingResponse.ContentType = "application/pdf";
                FileStream sourceStream = new FileStream(FileName, FileMode.Open);


                // The file length is cast to int and used both as the buffer size and as the
                // response ContentLength.
                int nFileLen = (int)sourceStream.Length;
                ctx.OutgoingResponse.ContentLength = nFileLen;
                byte[] buffer = new Byte[nFileLen];

                // bytesToRead counts the bytes already read. Read may return fewer bytes than
                // asked, so the loop resumes at that offset until the buffer is full or Read
                // returns 0.
                int bytesToRead = 0;
                while (nFileLen > 0)
                {
                    int n = sourceStream.Read(buffer, bytesToRead, nFileLen - bytesToRead);
                    if (n <= 0)
                        break;
                    bytesToRead += n;
                }
                sourceStream.Close();
                // Deleted only after the stream is closed, since an open FileStream holds the
                // file.
                File.Delete(FileName);

                return new MemoryStream(buffer);
            }
            else
            {
                throw new WebFaultException(HttpStatusCode.NotFound);
            }
        }

        public void invoice_sendEmail(string api_key, string invoice_id, message msg)
        {
            // Each *_sendEmail endpoint forwards its id to sendByEmail; the document type plays no
            // part in sending.
            sendByEmail(api_key, invoice_id, msg);
        }

        public void invoicereceipt_sendEmail(string api_key, string invoice_receipt_id, message msg)
        {
            // Same forwarding for invoice receipts.
            sendByEmail(api_key, invoice_receipt_id, msg);
        }

        public void simplifiedinvoice_sendEmail(string api_key, string simplified_invoice_id, message msg)
        {
            sendByEmail(api_key, simplified_invoice_id, msg);
        }


        public void creditnote_sendEmail(string api_key, string credit_note_id, message msg)
        {
            sendByEmail(api_key, credit_note_id, msg);
        }

        public void debitnote_sendEmail(string api_key, string debit_note_id, message msg)
        {
            sendByEmail(api_key, debit_note_id, msg);
        }

        public void transports_sendEmail(string api_key, string transport_id, message msg)
        {
            sendByEmail(api_key, transport_id, msg);
        }

        public void devolutions_sendEmail(string api_key, string devolution_id, message msg)
        {
            sendByEmail(api_key, devolution_id, msg);
        }

        public void quotes_sendEmail(string api_key, string quote_id, message msg)
        {
            sendByEmail(api_key, quote_id, msg);
        }

        public void proformas_sendEmail(string api_key, string proforma_id, message msg)
        {
            sendByEmail(api_key, proforma_id, msg);
        }


        /// <summary>
        /// Emails a document as a PDF attachment. Subject, body, cc and bcc found in the raw
        /// request replace the deserialized message values, and the recipient client is parsed from
        /// the body's &lt;client&gt; element. The PDF is created in the folder from
        /// getConfigPath("ObbeRix"), sent with Docs.SendByEmail and deleted; if no file was
        /// produced the answer is 404.
        /// </summary>
        public void sendByEmail(String api_key, String invoice_id, message mail)
        {
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);


            //added for getting the mail data on the correct data also. this way we can pass the data from json or xml format
            string requestXML = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();
            XmlDocument doc = new XmlDocument();
            // With XmlResolver set to null the parser does not fetch external resources named in
            // the document.
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(requestXML);
                XmlElement root = doc.DocumentElement;
                // Only direct children of the root are examined, matched by lower-cased name;
                // later duplicates overwrite earlier ones.
                foreach (XmlElement ch in root.ChildNodes)
                {
                    if (ch.Name.ToLower().Equals("subject"))
                    {
                        mail.subject = ch.InnerText;
                        continue;
                    }
                    if (ch.Name.ToLower().Equals("body"))
                    {
                        mail.body = ch.InnerText;
                        continue;
                    }
                    if (ch.Name.ToLower().Equals("cc"))
                    {
                        mail.cc = ch.InnerText;
                        continue;
                    }
                    if (ch.Name.ToLower().Equals("bcc"))
                    {
                        mail.bcc = ch.InnerText;
                        continue;
                    }
                }

            }
            catch (Exception e) { }
            // Parse errors in the loop above are ignored, leaving the deserialized values; this
            // client parse rethrows instead, so a body that is not XML fails here.
            mail.client = processClientFromRequest(requestXML);

            // The api_key check runs after the body has been parsed.
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }

            // FileName starts as a folder path; CreatePDF returns the path of the file it wrote
            // there.
            String FileName = MainMod.getConfigPath("ObbeRix");
            VerbaService.Docs Docs = new VerbaService.Docs();

            // sv stays false, so the emailed PDF is created with the second-copy flag off.
            bool sv = false;

            FileName = Docs.CreatePDF(server, login, password, database, invoice_id, FileName, sv, MainMod.getConfigPrinter());



            if (File.Exists(FileName))
            {

                // The recipient address is the email of the client parsed from the request body,
                // not of a stored client record.
                Docs.SendByEmail(server, login, password, database, FileName, mail.client.email, mail.cc, mail.bcc, mail.subject, mail.body);
                File.Delete(FileName);
            }
            else
            {
                throw new WebFaultException(HttpStatusCode.NotFound);
            }
        }


        /// <summary>
        /// Records a partial payment on a document through Docs.Doc_Pay with the kind "payment".
        /// The body is parsed from the raw request, replacing the deserialized payment, and
        /// payment_date is reordered by date_toVBdate. On success the returned document is mapped
        /// into a receipt; any backend error answers 404 with an &lt;errors&gt; body.
        /// </summary>
        public receipt partial_payment(String api_key, String document_id, partial_payment payment)
        {
            receipt rec = new receipt();
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }
            string requestXML = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();
            payment = processPartialPaymentFromRequest(requestXML);
            // date_toVBdate reorders a 10-character dd/mm/yyyy value; input of any other length
            // becomes an empty string.
            payment.payment_date = date_toVBdate(payment.payment_date);
            //"amount": "10.00", "payment_mechanism": "Cash", "note": "Pagamento parcial", "payment_date": "1234-04-05"            
            VerbaService.Docs Docs = new VerbaService.Docs();
            VerbaService.cInvoice vbnewinvoice;
            vbnewinvoice = Docs.Doc_Pay(server, login, password, database, "payment", document_id, payment.amount, payment.payment_mechanism, payment.note, payment.payment_date);

            if (vbnewinvoice.int_Error == false)
            {
                rec.id =  vbnewinvoice.Id;
                rec.status = vbnewinvoice.Status;
                rec.archived = false;
                rec.type = vbnewinvoice.typee;
                rec.sequence_number = vbnewinvoice.sequence_number;
                // Backend dates are converted back to the REST form with
                // MainMod.ConvertFromVBDate.
                rec.date = MainMod.ConvertFromVBDate(vbnewinvoice.IDate);
                rec.due_date = MainMod.ConvertFromVBDate(vbnewinvoice.DueDate);
                rec.observations = vbnewinvoice.Observations;
                rec.retention = vbnewinvoice.Retention;
                // DocCli is passed as true, so this permalink is always under receipts.
                rec.permalink = BuildPermalink("document", rec.id, api_key, true);
                rec.sum = vbnewinvoice.sum_valorIliq;
                rec.discount = vbnewinvoice.Discount;
                rec.before_taxes = vbnewinvoice.before_taxes;
                rec.taxes = vbnewinvoice.taxes;
                rec.total = vbnewinvoice.Total;
                rec.currency = vbnewinvoice.CambioCurrency;                
                // The client comes from the document returned by Doc_Pay, converted with
                // convertFromVBClient.
                rec.client = convertFromVBClient(vbnewinvoice.Client);
                return rec;
                
            }
            else
            {
                throw new WebFaultException<XmlElement>(BuildErrors(vbnewinvoice.int_ErrorDesc), HttpStatusCode.NotFound);
            }

        }

        /// <summary>
        /// Stores an uploaded image for a product. The stream is decoded as a Bitmap and saved to a
        /// GUID-named .jpg file in the folder from getConfigPath(api_key); PNG input is re-encoded
        /// as JPEG, other formats keep their own encoding. The path goes to Items_UpdatePic, the
        /// file is deleted, and a reply other than "ok" answers 400.
        /// </summary>
        public void uploadItemImageStream(String api_key, String item_id, Stream fileContents)
        {

            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }
            
            // A new GUID per request gives each upload its own file name in the shared folder.
            string fn = String.Format("{0}\\{1}.jpg",MainMod.getConfigPath(api_key), Guid.NewGuid().ToString());

            try
            {
                Bitmap bmp = new Bitmap(fileContents);
                ImageFormat bmpFormat = bmp.RawFormat;

                if (bmpFormat.Equals(ImageFormat.Png))
                {
                    bmpFormat = ImageFormat.Jpeg;
                }

                bmp.Save(fn, bmpFormat);
                bmp.Dispose();
            }
            catch (Exception e)
            {
                // Data that cannot be decoded as an image fails in the Bitmap constructor and
                // answers 400 with the exception message.
                throw new WebFaultException<string>(e.Message, HttpStatusCode.BadRequest);
            }
                        

            if(File.Exists(fn)){

            VerbaService.Produtos p = new VerbaService.Produtos();
            String str = p.Items_UpdatePic(server, login, password, database, item_id, fn);
            File.Delete(fn);

            // Unlike items_delete, this comparison is exact: case-sensitive and without trimming.
            if (!str.Equals("ok"))
            {
                throw new WebFaultException<XmlElement>(BuildErrors(str), HttpStatusCode.BadRequest);
            }

            }
        }

        /// <summary>
        /// Returns a product's image: Items_GetPic yields a file path, the file is read fully into
        /// memory, deleted, and returned as a MemoryStream. A path with no file answers 404.
        /// </summary>
        public System.IO.Stream downloadItemImageStream(String api_key, String item_id)
        {
            String server = "", login = "", password = "", database = "";
            ObbeRixCom.MainMod.getConfig(api_key, ref server, ref login, ref password, ref database);
            if (database.Trim().Length == 0)
            {
                throw new WebFaultException(HttpStatusCode.Unauthorized);
            }


            VerbaService.Produtos p = new VerbaService.Produtos();
            String fn = p.Items_GetPic(server, login, password, database, item_id);

            if (File.Exists(fn))
            {
                WebOperationContext ctx = WebOperationContext.Current;
                ctx.OutgoingResponse.ContentType = " image/jpeg";
                FileStream sourceStream = new FileStream(fn, FileMode.Open);


                int nFileLen = (int)sourceStream.Length;
                ctx.OutgoingResponse.ContentLength = nFileLen;
                byte[] buffer = new Byte[nFileLen];

                int bytesToRead = 0;
                // Same partial-read loop as get_PDF: it resumes at the offset already filled until
                // the buffer is full or Read returns 0.
                while (nFileLen > 0)
                {
                    int n = sourceStream.Read(buffer, bytesToRead, nFileLen - bytesToRead);
                    if (n <= 0)
                        break;
                    bytesToRead += n;
                }
                sourceStream.Close();
                File.Delete(fn);

                return new MemoryStream(buffer);
            }
            else
            {
                throw new WebFaultException(HttpStatusCode.NotFound);
            }
        }


        /// <summary>
        /// Returns any document by id: the empty type string is passed to the type-filtered
        /// invoice_get.
        /// </summary>
        public invoice get_Document(String api_key, string document_id)
        {
           return invoice_get(api_key, document_id,"");
        }

        /// <summary>
        /// Fetches a document of any type and reshapes it as a receipt, copying dates, totals and
        /// client. archived is always false in the reply, and the permalink follows the zero-items
        /// rule used by invoice_create.
        /// </summary>
        public receipt get_Receipt(String api_key, string document_id)
        {
            receipt rec = new receipt();
            invoice newInvoice = invoice_get(api_key, document_id, "");

            rec.id = newInvoice.id;
            rec.status = newInvoice.status;
            rec.archived = false;
            rec.type = newInvoice.type;
            rec.sequence_number = newInvoice.sequence_number;
            rec.date = newInvoice.date;
            rec.due_date = newInvoice.due_date;
            rec.observations = newInvoice.observations;
            rec.retention = newInvoice.retention;
            bool DocCli = false;
            if (newInvoice.items.Count == 0)
            {
                DocCli = true;
            }
            rec.permalink = BuildPermalink("document", rec.id, api_key, DocCli);
            rec.sum = newInvoice.sum;
            rec.discount = newInvoice.discount;
            rec.before_taxes = newInvoice.before_taxes;

            rec.taxes = newInvoice.taxes;
            rec.total = newInvoice.total;
            rec.currency = newInvoice.currency;
            rec.client = newInvoice.client;
            return rec;
        }

        public System.IO.Stream getfile()
        {
            WebOperationContext ctx = WebOperationContext.Current;
            ctx.OutgoingResponse.ContentType = "application/pdf";
            // Reads a fixed path from disk as application/pdf and returns it from memory; unlike
            // get_PDF, the file is not deleted afterwards.
            FileStream sourceStream = new FileStream("C:\\testes.pdf", FileMode.Open);
            //TELL HOW BIG THE FILE IS
            int nFileLen = (int)sourceStream.Length;
            //SET THE CONTENT LENGTH SO THAT THE CLIENT  CAN PROVIDE APROPRIATE FEEDBACK
            ctx.OutgoingResponse.ContentLength = nFileLen;
            byte[] buffer = new Byte[nFileLen];
            int bytesToRead = 0;
            while (nFileLen > 0)
            {
                int n = sourceStream.Read(buffer, bytesToRead, nFileLen - bytesToRead);
                if (n <= 0)
                    break;
                bytesToRead += n;


            }
            sourceStream.Close();
            return new MemoryStream(buffer);
        }

        //-------------------------------------------------------------------------
        /// FUNÇÕES AUXILIARES
        //-------------------------------------------------------------------------

        private void CreateTestFile(string basePath,string fName)
        {
            // Overload that writes an empty file.
            CreateTestFile(basePath,fName,"");
        
        }

        /// <summary>
        /// Writes FileContents to basePath\fName, deleting any existing file first. Both steps
        /// swallow exceptions, so the method never throws and the caller cannot tell whether the
        /// write took place.
        /// </summary>
        private void CreateTestFile(string basePath, string fName,string FileContents)
        {
            try
            {
                string fileout = string.Format("{0}\\{1}", basePath, fName);
                try {
                    File.Delete(fileout);
                }
                catch { };
                File.WriteAllText(fileout,FileContents);
            }
            catch (Exception e)    
            { }
     

        }

       



        //-------------------------------------------------------------------------
        /// PROCESSAR O PEDIDO

        private partial_payment processPartialPaymentFromRequest(string request)
        {
            // Builds a partial_payment from the direct children of the request root, matching
            // payment_mechanism, note, serie, amount and payment_date by lower-cased name; other
            // elements are ignored and a repeated one keeps its last value. Text fields go through
            // checkString and amount through MainMod.ProcessDecimalFromRequest. LoadXml throws
            // XmlException on a body that is not XML, and that reaches the caller.
            partial_payment retorno = new partial_payment();
                
                //note
                //payment_date
                //payment_mechanism
                //serie
                //amount

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(request);
            XmlElement root = doc.DocumentElement;
            // Each child node is cast to XmlElement, so the root must hold only elements; a text
            // or comment node directly under it throws InvalidCastException.
            foreach (XmlElement ch in root.ChildNodes)
            {
                if (ch.Name.ToLower().Equals("payment_mechanism"))
                { retorno.payment_mechanism = MainMod.checkString(ch.InnerText); continue; }
                if (ch.Name.ToLower().Equals("note"))
                { retorno.note = MainMod.checkString(ch.InnerText); continue; }
                if (ch.Name.ToLower().Equals("serie"))
                { retorno.serie = MainMod.checkString(ch.InnerText); continue; }
                if (ch.Name.ToLower().Equals("amount"))
                { retorno.amount = MainMod.ProcessDecimalFromRequest(ch.InnerText); continue; }
                if (ch.Name.ToLower().Equals("payment_date"))
                { retorno.payment_date = MainMod.checkString(ch.InnerText); continue; }
            }
            return retorno;
        }


        private tax processTaxFromRequest(string request)
        {       
            // Elements the body omits keep whatever a new tax holds.
            tax retorno = new tax();

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(request);
            XmlElement root = doc.DocumentElement;
            // Matches name, id, value, region and default_tax among the root's direct children by
            // lower-cased name; value goes through MainMod.ProcessDecimalFromRequest, the rest are
            // copied as text.
            foreach (XmlElement ch in root.ChildNodes)
            {
                String temp = ch.InnerText;
                if (ch.Name.ToLower().Equals("name"))
                {
                    if (temp == null)
                    {
                        retorno.name = "";
                    }
                    else
                    {
                        retorno.name = temp;
                    }
                    continue;
                }
                if (ch.Name.ToLower().Equals("id"))
                {
                    if (temp == null){retorno.id = "";}else {retorno.id = temp;}
                    continue;
                }
                if (ch.Name.ToLower().Equals("value"))
                {
                    if (temp == null)
                    {
                        retorno.value = 0;
                    }
                    else
                    {
                        retorno.value = MainMod.ProcessDecimalFromRequest(temp);
                    }
                    continue;
                }
                if (ch.Name.ToLower().Equals("region"))
                {
                    if (temp == null){retorno.region = "";  }else {retorno.region = temp;}
                    continue;
                }
                if (ch.Name.ToLower().Equals("default_tax"))
                {
                    if (temp == null){retorno.default_tax = "";  }else {retorno.default_tax = temp;}
                    continue;
                }
            }
            return retorno;
        }


        /// <summary>
        /// Parses one item from the children of the request root. Text fields are copied, discount,
        /// unit_price and quantity go through ProcessDecimalFromRequest, and a &lt;tax&gt; element
        /// is read from its own children into a new tax. Without &lt;tax&gt;, ret.tax stays as
        /// constructed; CheckItem replaces a null tax afterwards.
        /// </summary>
        private item processItemFromRequest(string request)
        {
            item ret = new item();

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(request);
            XmlElement root = doc.DocumentElement;
            foreach (XmlElement ch in root.ChildNodes)
            {
                String temp = ch.InnerText;
                if (ch.Name.ToLower().Equals("id"))
                {
                    if (temp == null)
                    {
                        ret.id = "";
                    }
                    else
                    {
                        ret.id = temp;
                    }
                    continue;
                }
                if (ch.Name.ToLower().Equals("name"))
                {
                    if (temp == null)
                    {
                        ret.name = "";
                    }
                    else
                    {
                        ret.name = temp;
                    }
                    continue;
                }
                if (ch.Name.ToLower().Equals("description"))
                {
                    if (temp == null)
                    {
                        ret.description = "";
                    }
                    else
                    {
                        ret.description = temp;
                    }
                    continue;
                }
                if (ch.Name.ToLower().Equals("unit"))
                {
                    if (temp == null)
                    {
                        ret.unit = "";
                    }
                    else
                    {
                        ret.unit = temp;
                    }
                    continue;
                }
                if (ch.Name.ToLower().Equals("discount"))
                {
                    if (temp == null)
                    {
                        ret.discount = 0;
                    }
                    else
                    {
                        ret.discount = MainMod.ProcessDecimalFromRequest(temp);
                    }
                    continue;
                }
                if (ch.Name.ToLower().Equals("tax"))
                {
                    tax tempTax = new tax();
                    // Tax children use the same names as processTaxFromRequest; unknown ones are
                    // skipped.
                    foreach (XmlElement child in ch.ChildNodes)
                    {
                        String temp2 = child.InnerText;
                        if (child.Name.ToLower().Equals("name"))
                        {
                            if (temp2 == null)
                            {
                                tempTax.name = "";
                            }
                            else
                            {
                                tempTax.name = temp2;
                            }
                            continue;
                        }
                        if (child.Name.ToLower().Equals("id"))
                        {
                            if (temp2 == null)
                            {
                                tempTax.id = "";
                            }
                            else
                            {
                                tempTax.id = temp2;
                            }
                            continue;
                        }
                        if (child.Name.ToLower().Equals("value"))
                        {
                            if (temp2 == null)
                            {
                                tempTax.value = 0;
                            }
                            else
                            {
                                tempTax.value = MainMod.ProcessDecimalFromRequest(temp2);
                            }
                            continue;
                        }
                        if (child.Name.ToLower().Equals("region"))
                        {
                            if (temp2 == null)
                            {
                                tempTax.region = "";
                            }
                            else
                            {
                                tempTax.region = temp2;
                            }
                            continue;
                        }
                        if (child.Name.ToLower().Equals("default_tax"))
                        {
                            if (temp2 == null)
                            {
                                tempTax.default_tax = "";
                            }
                            else
                            {
                                tempTax.default_tax = temp2;
                            }
                            continue;
                        }
                    }
                    // A second <tax> element would replace the first, since each one builds a new
                    // tax object.
                    ret.tax = tempTax;
                    continue;
                }
                if (ch.Name.ToLower().Equals("unit_price"))
                {
                    if (temp == null)
                    {
                        ret.unit_price = 0;
                    }
                    else
                    {
                        ret.unit_price = MainMod.ProcessDecimalFromRequest(temp);
                    }
                    continue;
                }
                if (ch.Name.ToLower().Equals("quantity"))
                {
                    if (temp == null)
                    {
                        ret.quantity = 0;
                    }
                    else
                    {
                        ret.quantity = MainMod.ProcessDecimalFromRequest(temp);
                    }
                    continue;
                }

            }

            // Name and description fill each other when one is empty. With only
            // <name>Widget</name>, the first test is skipped and the second copies Widget into
            // description; when both are empty nothing changes.
            if (!ret.description.Equals(""))
            {
                if (ret.name.Equals(""))
                {
                    ret.name = ret.description;
                }
            }

            if (!ret.name.Equals(""))
            {
                if (ret.description.Equals(""))
                {
                    ret.description = ret.name;
                }
            }

            return ret;
        }

        /// <summary>
        /// Collects document lines from every &lt;items&gt; child of the root. Each child of
        /// &lt;items&gt; is one line, whatever its own element name, parsed with the same field
        /// rules as processItemFromRequest. No &lt;items&gt; element gives an empty collection, and
        /// several &lt;items&gt; elements are concatenated in order.
        /// </summary>
        private items processItemsFromRequest(string request)
        {
            items retorno = new items();

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(request);
            XmlElement root = doc.DocumentElement;
            foreach (XmlElement child in root.ChildNodes)
            {
                if (child.Name.ToLower().Equals("items"))
                {
                    foreach (XmlElement ch in child.ChildNodes)
                    {
                        // A fresh item per line, so values never carry over from one line to the
                        // next.
                        item ret = new item();

                        foreach (XmlElement den in ch.ChildNodes)
                        {

                            String temp = den.InnerText;
                            if (den.Name.ToLower().Equals("id"))
                            {
                                if (temp == null)
                                {
                                    ret.id = "";
                                }
                                else
                                {
                                    ret.id = temp;
                                }
                                continue;
                            }
                            if (den.Name.ToLower().Equals("name"))
                            {
                                if (temp == null)
                                {
                                    ret.name = "";
                                }
                                else
                                {
                                    ret.name = temp;
                                }
                                continue;
                            }
                            if (den.Name.ToLower().Equals("description"))
                            {
                                if (temp == null)
                                {
                                    ret.description = "";
                                }
                                else
                                {
                                    ret.description = temp;
                                }
                                continue;
                            }
                            if (den.Name.ToLower().Equals("unit"))
                            {
                                if (temp == null)
                                {
                                    ret.unit = "";
                                }
                                else
                                {
                                    ret.unit = temp;
                                }
                                continue;
                            }
                            if (den.Name.ToLower().Equals("discount"))
                            {
                                if (temp == null)
                                {
                                    ret.discount = 0;
                                }
                                else
                                {
                                    ret.discount = MainMod.ProcessDecimalFromRequest(temp);
                                }
                                continue;
                            }
                            if (den.Name.ToLower().Equals("tax"))
                            {
                                    // Each line's <tax> gets its own tax object.
                                    tax tempTax = new tax();
                                foreach (XmlElement key in den.ChildNodes)
                                {
                                    String temp2 = key.InnerText;
                                    if (key.Name.ToLower().Equals("name"))
                                    {
                                        if (temp2 == null)
                                        {
                                            tempTax.name = "";
                                        }
                                        else
                                        {
                                            tempTax.name = temp2;
                                        }
                                        continue;
                                    }
                                    if (key.Name.ToLower().Equals("id"))
                                    {
                                        if (temp2 == null)
                                        {
                                            tempTax.id = "";
                                        }
                                        else
                                        {
                                            tempTax.id = temp2;
                                        }
                                        continue;
                                    }
                                    if (key.Name.ToLower().Equals("value"))
                                    {
                                        if (temp2 == null)
                                        {
                                            tempTax.value = 0;
                                        }
                                        else
                                        {
                                            tempTax.value = MainMod.ProcessDecimalFromRequest(temp2);
                                        }
                                        continue;
                                    }
                                    if (key.Name.ToLower().Equals("region"))
                                    {
                                        if (temp2 == null)
                                        {
                                            tempTax.region = "";
                                        }
                                        else
                                        {
                                            tempTax.region = temp2;
                                        }
                                        continue;
                                    }
                                    if (key.Name.ToLower().Equals("default_tax"))
                                    {
                                        if (temp2 == null)
                                        {
                                            tempTax.default_tax = "";
                                        }
                                        else
                                        {
                                            tempTax.default_tax = temp2;
                                        }
                                        continue;
                                    }
                                }
                                ret.tax = tempTax;
                                continue;
                            }
                            if (den.Name.ToLower().Equals("unit_price"))
                            {
                                if (temp == null)
                                {
                                    ret.unit_price = 0;
                                }
                                else
                                {
                                    ret.unit_price = MainMod.ProcessDecimalFromRequest(temp);
                                }
                                continue;
                            }
                            if (den.Name.ToLower().Equals("quantity"))
                            {
                                if (temp == null)
                                {
                                    ret.quantity = 0;
                                }
                                else
                                {
                                    ret.quantity = MainMod.ProcessDecimalFromRequest(temp);
                                }
                                continue;
                            }
                        
                        }

                        // Same name/description fallback as processItemFromRequest, applied per
                        // line.
                        if (!ret.description.Equals(""))
                        {
                            if (ret.name.Equals(""))
                            {
                                ret.name = ret.description;
                            }
                        }

                        if (!ret.name.Equals(""))
                        {
                            if (ret.description.Equals(""))
                            {
                                ret.description = ret.name;
                            }
                        }


                        // Every child of <items> becomes a line, including one with no recognized
                        // fields.
                        retorno.Add(ret);
                    }
                }
            }
            return retorno;
        }

        /// <summary>
        /// Reads client data for a document or email request from the root's &lt;client&gt; child.
        /// Recognized sub-elements are name, code, email, address, city, postal_code, country,
        /// fiscal_id, website, phone, fax and observations; language, send_options and
        /// preferred_contact are not read. With no &lt;client&gt; element the result is a new
        /// client with no values set here. Parse errors are rethrown to the caller.
        /// </summary>
        private client processClientFromRequest(string request)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(request);

                XmlElement root = doc.DocumentElement;

                client newClient = new client();
                foreach (XmlElement child in root.ChildNodes)
                {
                    if (child.Name.ToLower().Equals("client"))
                    {

                        // With more than one <client> element, later values overwrite earlier ones
                        // field by field.
                        foreach (XmlElement ch in child.ChildNodes)
                        {

                            if (ch.Name.ToLower().Equals("name"))
                            {
                                newClient.name = ch.InnerText;
                            }
                            else if (ch.Name.ToLower().Equals("code"))
                            {
                                newClient.code = ch.InnerText;
                            }
                            else if (ch.Name.ToLower().Equals("email"))
                            {
                                newClient.email = ch.InnerText;
                            }
                            else if (ch.Name.ToLower().Equals("address"))
                            {
                                newClient.address = ch.InnerText;
                            }
                            else if (ch.Name.ToLower().Equals("city"))
                            {
                                newClient.city = ch.InnerText;
                            }
                            else if (ch.Name.ToLower().Equals("postal_code"))
                            {
                                newClient.postal_code = ch.InnerText;
                            }
                            else if (ch.Name.ToLower().Equals("country"))
                            {
                                newClient.country = ch.InnerText;
                            }
                            else if (ch.Name.ToLower().Equals("fiscal_id"))
                            {
                                newClient.fiscal_id = ch.InnerText;
                            }
                            else if (ch.Name.ToLower().Equals("website"))
                            {
                                newClient.website = ch.InnerText;
                            }
                            else if (ch.Name.ToLower().Equals("phone"))
                            {
                                newClient.phone = ch.InnerText;
                            }
                            else if (ch.Name.ToLower().Equals("fax"))
                            {
                                newClient.fax = ch.InnerText;
                            }
                            else if (ch.Name.ToLower().Equals("observations"))
                            {
                                newClient.observations = ch.InnerText;
                            }
                        }
                    }
                }
                return newClient;
            }
            catch (Exception exx)
            {
                throw exx;
            }
        }

        // CONVERT TO VERBA OBJECTS
        //-----------------

        private table ConvertFromVBTable(VerbaService.cTable i)
        {
            // Copies code and description from a backend table row.
            table retorno = new table();
            retorno.code = i.Code;
            retorno.description = i.Description;
            return retorno;
        }

          private record_saft ConvertFromVBTableSaft(VerbaService.cTable i)
        {
            // Like ConvertFromVBTable but also carries the row's SaftCode into saft_code.
            record_saft retorno = new record_saft();
            retorno.code = i.Code;
            retorno.description = i.Description;
            retorno.saft_code = i.SaftCode;
            return retorno;
        }

        private string date_toVBdate(string inDate)
        { 
            /// the VB Date format is diferent from our REST Date Format
            /// Basic Format: yyyy-mm-dd
            /// our format is dd/mm/yyyy and therefore we need to inverte it
            /// VB would use something that ends up being yyyy-dd-mm, and might end up giving error
            StringBuilder sb = new StringBuilder();
            // Works only by position: for a 10-character input ab/cd/efgh it returns efgh-cd-ab,
            // taking characters 6 to 9, then 3 to 4, then 0 to 1. The separators themselves are
            // not checked, and input of any other length returns an empty string.
            if (inDate.Length == 10)
            {
                sb.Append(inDate.Substring(6, 4));
                sb.Append("-");
                sb.Append(inDate.Substring(3, 2));
                sb.Append("-");
                sb.Append(inDate.Substring(0, 2));

            }
            return sb.ToString();
        }


        /// <summary>
        /// Maps a REST invoice into a cInvoice. The client goes through convertToVBClient and both
        /// dates through date_toVBdate. Each item is normalized in place on the caller's invoice
        /// (text fields through checkString, a null tax replaced by an empty one) and then added to
        /// the backend item list. Totals and other output fields are copied through
        /// MainMod.drdecimal.
        /// </summary>
        private VerbaService.cInvoice ConvertToVBInvoice(invoice i)
        {
            VerbaService.cInvoice retorno = new VerbaService.cInvoice();
            retorno.Client = convertToVBClient(i.client);
            retorno.DueDate = date_toVBdate(i.due_date);
            retorno.IDate = date_toVBdate(i.date);

            // This loop changes the items of the invoice passed in, so the caller sees the
            // normalized values afterwards.
            foreach (item item in i.items)
            {
                item.id = MainMod.checkString(item.id);
                item.name = MainMod.checkString(item.name);
                item.description = MainMod.checkString(item.description);
                if (item.tax != null)
                {
                    item.tax.id = MainMod.checkString(item.tax.id);
                    item.tax.default_tax = MainMod.checkString(item.tax.default_tax);
                    item.tax.name = MainMod.checkString(item.tax.name);
                    item.tax.region = MainMod.checkString(item.tax.region);
                }
                else {
                    tax myTax = new tax();
                    item.tax = myTax;
                }
                
                // Items is cast to _cItems to reach its Add method; the trailing false, 0, "" and
                // null are the same for every line.
                item.unit =MainMod.checkString(item.unit);
                ((VerbaService._cItems)retorno.Items).Add(item.id, item.name, item.description, item.unit_price, item.quantity,
                    item.unit, item.discount, ConvertToVBTax(item.tax), false, 0, "", null);
            }

            
            // Header text fields pass through checkString before being stored on the cInvoice.
            retorno.ManualSequenceNumber = MainMod.checkString(i.manual_sequence_number);
            retorno.Observations = MainMod.checkString(i.observations);
            retorno.Reference = MainMod.checkString(i.reference);
            retorno.Retention = i.retention;
            retorno.SequenceID = MainMod.checkString(i.sequence_id);
            retorno.TaxExemption = MainMod.checkString(i.tax_exemption);

            /// Outputs - post data 
            retorno.Id = MainMod.checkString(i.id);
            retorno.archived = MainMod.checkString(i.archived);
            retorno.typee = MainMod.checkString(i.type);
            retorno.sequence_number = MainMod.checkString(i.sequence_number);
            // The monetary totals pass through MainMod.drdecimal, matching how convertToVBItem
            // treats its amounts.
            retorno.sum_valorIliq = MainMod.drdecimal(i.sum);
            retorno.Discount = MainMod.drdecimal(i.discount);
            retorno.before_taxes = MainMod.drdecimal(i.before_taxes);
            retorno.taxes = MainMod.drdecimal(i.taxes);
            retorno.Total = MainMod.drdecimal(i.total);
            

            retorno.typee = MainMod.checkString(i.type);

            retorno.Message = MainMod.checkString(i.message);
            retorno.MB_Reference = MainMod.checkString(i.mb_reference);
           
            return retorno;
        }

        /// <summary>
        /// Runs CheckTax on the given tax, which changes the caller's object, then copies id,
        /// default, name, region and value into a cTax. A null argument throws
        /// NullReferenceException in CheckTax; CheckItem and ConvertToVBInvoice replace a null tax
        /// with new tax() before this runs.
        /// </summary>
        private VerbaService.cTax ConvertToVBTax(tax t)
        {
            t = CheckTax(t);
            VerbaService.cTax retorno = new VerbaService.cTax();
            retorno.Id = t.id;
            retorno.TaxDefault = t.default_tax;
            retorno.TaxName = t.name;
            retorno.TaxRegion = t.region;
            retorno.TaxValue = t.value;
            return retorno;
        }

        /// <summary>
        /// Copies a backend tax and turns each null text field into an empty string, so callers can
        /// call Trim or Equals on them; value is copied as it is.
        /// </summary>
        private tax ConvertFromVBTax(VerbaService.cTax t)
        {
            tax retorno = new tax();
            retorno.id = t.Id;
            retorno.default_tax = t.TaxDefault;
            retorno.name = t.TaxName;
            retorno.region = t.TaxRegion;
            retorno.value = t.TaxValue;

            if (retorno.default_tax == null)
            {
                retorno.default_tax = "";
            }

            if (retorno.id == null)
            {
                retorno.id = "";
            }

            if (retorno.name == null)
            {
                retorno.name = "";
            }

            if (retorno.region == null)
            {
                retorno.region = "";
            }

            return retorno;
        }

        /// <summary>
        /// Maps an item to cItem. discount and quantity go through MainMod.drdecimal while
        /// unit_price is copied directly; the tax is converted by ConvertToVBTax, so it has to be
        /// non-null, which CheckItem ensures. subtotal, taxamount, discount_amount and total are
        /// passed too.
        /// </summary>
        private VerbaService.cItem convertToVBItem(item i)
        {
            VerbaService.cItem retorno = new VerbaService.cItem();
            retorno.Discount = MainMod.drdecimal(i.discount);
            retorno.Id = i.id;
            retorno.ProductDescription = i.description;
            retorno.ProductName = i.name;
            retorno.Quantity = MainMod.drdecimal(i.quantity);

            retorno.Tax = ConvertToVBTax(i.tax);

            retorno.Unit = i.unit;
            retorno.UnitPrice = i.unit_price;
            ///----OUTPUTS----

            retorno.SubTotal = MainMod.drdecimal(i.subtotal);
            retorno.TaxAmount = MainMod.drdecimal(i.taxamount);
            retorno.DiscountAmount = MainMod.drdecimal(i.discount_amount);
            retorno.Total = MainMod.drdecimal(i.total);

            return retorno;
        }
        /// <summary>
        /// Reverse mapping into the full item shape, including quantity and the computed amounts.
        /// </summary>
        private item convertFromVBItem(VerbaService.cItem i)
        {
            item retorno = new item();
            retorno.discount = i.Discount;
            retorno.id = i.Id;
            retorno.description = i.ProductDescription;
            retorno.name = i.ProductName;
            retorno.tax = ConvertFromVBTax(i.Tax);
            retorno.subtotal = i.SubTotal;
            retorno.taxamount = i.TaxAmount;
            retorno.discount_amount = i.DiscountAmount;
            retorno.total = i.Total;
            retorno.unit = i.Unit;
            retorno.unit_price = i.UnitPrice; retorno.quantity = i.Quantity;
            return retorno;
        }

        /// <summary>
        /// Reduced product shape returned by the items_* endpoints: id, name, description, unit,
        /// unit_price and tax only; discount, quantity and computed amounts are left out.
        /// </summary>
        private item_pro convertFromVBItemPro(VerbaService.cItem i)
        {
            item_pro retorno = new item_pro();
            retorno.id = i.Id;
            retorno.description = i.ProductDescription;
            retorno.name = i.ProductName;
            retorno.tax = ConvertFromVBTax(i.Tax);
            retorno.unit_price = i.UnitPrice;
            retorno.unit = i.Unit;
            retorno.unit = i.Unit;
            return retorno;
        }


        /// <summary>
        /// Maps a REST client to cClient. A null preferred_contact is replaced by an empty one on
        /// the caller's object so its fields can be read. Code comes from code, but a non-empty id
        /// overrides it: code "C1" with id "42" sends Code "42"; with id null or "" it sends "C1".
        /// </summary>
        private VerbaService.cClient convertToVBClient(client c)
        {
            VerbaService.cClient retorno = new VerbaService.cClient();
            if (c.preferred_contact == null) { 
                c.preferred_contact=new preferred_contact();
            }
            retorno.Address = c.address;
            retorno.City = c.city;
            retorno.Code = c.code;
            retorno.Country = c.country;
            retorno.Email = c.email;
            retorno.Fax = c.fax;
            retorno.FiscalID = c.fiscal_id;
            retorno.Language = c.language;
            retorno.ClientName = c.name;
            retorno.Observations = c.observations;
            retorno.Phone = c.phone;
            retorno.Postal_Code = c.postal_code;
            retorno.pref_Email = c.preferred_contact.email;
            retorno.pref_Name = c.preferred_contact.name;
            retorno.pref_Phone = c.preferred_contact.phone;
            retorno.SendOptions = c.send_options;
            retorno.WebSite = c.website;
            if (!String.IsNullOrEmpty(c.id)) retorno.Code = c.id;

            return retorno;
        }

        /// <summary>
        /// Reverse mapping: the backend Code fills both code and id, so a client's REST id equals
        /// its code. A null send_options becomes an empty string; other fields are copied as they
        /// come.
        /// </summary>
        private client convertFromVBClient(VerbaService.cClient vbClient)
        {
            client c = new client();
            c.address = vbClient.Address;
            c.city = vbClient.City;
            c.code = vbClient.Code;
            c.country = vbClient.Country;
            c.email = vbClient.Email;
            c.fax = vbClient.Fax;
            c.fiscal_id = vbClient.FiscalID;
            c.id = vbClient.Code;
            c.language = vbClient.Language;
            c.name = vbClient.ClientName;
            c.observations = vbClient.Observations;
            c.phone = vbClient.Phone;
            c.postal_code = vbClient.Postal_Code;
            c.preferred_contact.email = vbClient.pref_Email;
            c.preferred_contact.name = vbClient.pref_Name;
            c.preferred_contact.phone = vbClient.pref_Phone;
            c.send_options = vbClient.SendOptions;
            c.website = vbClient.WebSite;
            
            if (c.send_options == null)
            {
                c.send_options = "";
            }


            return c;

        }

                
        /// <summary>
        /// Copies the listed invoice fields into a new invoice_receipt. Reference-type members such
        /// as client are assigned, not cloned, so the result shares them with the source invoice.
        /// </summary>
        private invoice_receipt Invoice_To_InvoiceReceipt(invoice inv)
        {
            invoice_receipt temp = new invoice_receipt();

            temp.archived = inv.archived;
            temp.before_taxes = inv.before_taxes;
            temp.client = inv.client;
            temp.date = inv.date;
            temp.discount = inv.discount;
            temp.due_date = inv.due_date;
            temp.id = inv.id;
            temp.items = inv.items;
            temp.manual_sequence_number = inv.manual_sequence_number;
            temp.mb_reference = inv.mb_reference;
            temp.message = inv.message;
            temp.observations = inv.observations;
            temp.permalink = inv.permalink;
            temp.reference = inv.reference;
            temp.retention = inv.retention;
            temp.sequence_id = inv.sequence_id;
            temp.sequence_number = inv.sequence_number;
            temp.state = inv.state;
            temp.status = inv.status;
            temp.sum = inv.sum;
            temp.tax_exemption = inv.tax_exemption;
            temp.taxes = inv.taxes;
            temp.total = inv.total;
            temp.type = inv.type;
            temp.saft_hash = inv.saft_hash;
            temp.currency = inv.currency;

            return temp;
        

        }

        /// <summary>
        /// Same field-by-field copy into a simplified_invoice; client is shared with the source.
        /// </summary>
        private simplified_invoice Invoice_To_SimplifiedInvoice(invoice inv)
        {
            simplified_invoice temp = new simplified_invoice();

            temp.archived = inv.archived;
            temp.before_taxes = inv.before_taxes;
            temp.client = inv.client;
            temp.date = inv.date;
            temp.discount = inv.discount;
            temp.due_date = inv.due_date;
            temp.id = inv.id;
            temp.items = inv.items;
            temp.manual_sequence_number = inv.manual_sequence_number;
            temp.mb_reference = inv.mb_reference;
            temp.message = inv.message;
            temp.observations = inv.observations;
            temp.permalink = inv.permalink;
            temp.reference = inv.reference;
            temp.retention = inv.retention;
            temp.sequence_id = inv.sequence_id;
            temp.sequence_number = inv.sequence_number;
            temp.state = inv.state;
            temp.status = inv.status;
            temp.sum = inv.sum;
            temp.tax_exemption = inv.tax_exemption;
            temp.taxes = inv.taxes;
            temp.total = inv.total;
            temp.type = inv.type;
            temp.saft_hash = inv.saft_hash;
            temp.currency = inv.currency;

            return temp;


        }

        /// <summary>
        /// Same field-by-field copy into a credit_note.
        /// </summary>
        private credit_note Invoice_To_CreditNote(invoice inv)
        {
            credit_note temp = new credit_note();

            temp.archived = inv.archived;
            temp.before_taxes = inv.before_taxes;
            temp.client = inv.client;
            temp.date = inv.date;
            temp.discount = inv.discount;
            temp.due_date = inv.due_date;
            temp.id = inv.id;
            temp.items = inv.items;
            temp.manual_sequence_number = inv.manual_sequence_number;
            temp.mb_reference = inv.mb_reference;
            temp.message = inv.message;
            temp.observations = inv.observations;
            temp.permalink = inv.permalink;
            temp.reference = inv.reference;
            temp.retention = inv.retention;
            temp.sequence_id = inv.sequence_id;
            temp.sequence_number = inv.sequence_number;
            temp.state = inv.state;
            temp.status = inv.status;
            temp.sum = inv.sum;
            temp.tax_exemption = inv.tax_exemption;
            temp.taxes = inv.taxes;
            temp.total = inv.total;
            temp.type = inv.type;
            temp.saft_hash = inv.saft_hash;
            temp.currency = inv.currency;

            return temp;


        }

        /// <summary>
        /// Same field-by-field copy into a debit_note.
        /// </summary>
        private debit_note Invoice_To_DebitNote(invoice inv)
        {
            debit_note temp = new debit_note();

            temp.archived = inv.archived;
            temp.before_taxes = inv.before_taxes;
            temp.client = inv.client;
            temp.date = inv.date;
            temp.discount = inv.discount;
            temp.due_date = inv.due_date;
            temp.id = inv.id;
            temp.items = inv.items;
            temp.manual_sequence_number = inv.manual_sequence_number;
            temp.mb_reference = inv.mb_reference;
            temp.message = inv.message;
            temp.observations = inv.observations;
            temp.permalink = inv.permalink;
            temp.reference = inv.reference;
            temp.retention = inv.retention;
            temp.sequence_id = inv.sequence_id;
            temp.sequence_number = inv.sequence_number;
            temp.state = inv.state;
            temp.status = inv.status;
            temp.sum = inv.sum;
            temp.tax_exemption = inv.tax_exemption;
            temp.taxes = inv.taxes;
            temp.total = inv.total;
            temp.type = inv.type;
            temp.saft_hash = inv.saft_hash;
            temp.currency = inv.currency;

            return temp;


        }

        /// <summary>
        /// Same field-by-field copy into a transport; a field added to invoice has to be added to
        /// each of these copies to reach the typed replies.
        /// </summary>
        private transport Invoice_To_Transport(invoice inv)
        {
            transport temp = new transport();

            temp.archived = inv.archived;
            temp.before_taxes = inv.before_taxes;
            temp.client = inv.client;
            temp.date = inv.date;
            temp.discount = inv.discount;
            temp.due_date = inv.due_date;
            temp.id = inv.id;
            temp.items = inv.items;
            temp.manual_sequence_number = inv.manual_sequence_number;
            temp.mb_reference = inv.mb_reference;
            temp.message = inv.message;
            temp.observations = inv.observations;
            temp.permalink = inv.permalink;
            temp.reference = inv.reference;
            temp.retention = inv.retention;
            temp.sequence_id = inv.sequence_id;
            temp.sequence_number = inv.sequence_number;
            temp.state = inv.state;
            temp.status = inv.status;
            temp.sum = inv.sum;
            temp.tax_exemption = inv.tax_exemption;
            temp.taxes = inv.taxes;
            temp.total = inv.total;
            temp.type = inv.type;
            temp.saft_hash = inv.saft_hash;
            temp.currency = inv.currency;

            return temp;


        }

        /// <summary>
        /// Same field-by-field copy into a shipping.
        /// </summary>
        private shipping Invoice_To_Shipping(invoice inv)
        {
            shipping temp = new shipping();

            temp.archived = inv.archived;
            temp.before_taxes = inv.before_taxes;
            temp.client = inv.client;
            temp.date = inv.date;
            temp.discount = inv.discount;
            temp.due_date = inv.due_date;
            temp.id = inv.id;
            temp.items = inv.items;
            temp.manual_sequence_number = inv.manual_sequence_number;
            temp.mb_reference = inv.mb_reference;
            temp.message = inv.message;
            temp.observations = inv.observations;
            temp.permalink = inv.permalink;
            temp.reference = inv.reference;
            temp.retention = inv.retention;
            temp.sequence_id = inv.sequence_id;
            temp.sequence_number = inv.sequence_number;
            temp.state = inv.state;
            temp.status = inv.status;
            temp.sum = inv.sum;
            temp.tax_exemption = inv.tax_exemption;
            temp.taxes = inv.taxes;
            temp.total = inv.total;
            temp.type = inv.type;
            temp.saft_hash = inv.saft_hash;
            temp.currency = inv.currency;

            return temp;
        }

        /// <summary>
        /// Same field-by-field copy into a devolution.
        /// </summary>
        private devolution Invoice_To_Devolution(invoice inv)
        {
            devolution temp = new devolution();

            temp.archived = inv.archived;
            temp.before_taxes = inv.before_taxes;
            temp.client = inv.client;
            temp.date = inv.date;
            temp.discount = inv.discount;
            temp.due_date = inv.due_date;
            temp.id = inv.id;
            temp.items = inv.items;
            temp.manual_sequence_number = inv.manual_sequence_number;
            temp.mb_reference = inv.mb_reference;
            temp.message = inv.message;
            temp.observations = inv.observations;
            temp.permalink = inv.permalink;
            temp.reference = inv.reference;
            temp.retention = inv.retention;
            temp.sequence_id = inv.sequence_id;
            temp.sequence_number = inv.sequence_number;
            temp.state = inv.state;
            temp.status = inv.status;
            temp.sum = inv.sum;
            temp.tax_exemption = inv.tax_exemption;
            temp.taxes = inv.taxes;
            temp.total = inv.total;
            temp.type = inv.type;
            temp.saft_hash = inv.saft_hash;
            temp.currency = inv.currency;

            return temp;


        }

        /// <summary>
        /// Same field-by-field copy into a quote.
        /// </summary>
        private quote Invoice_To_Quote(invoice inv)
        {
            quote temp = new quote();

            temp.archived = inv.archived;
            temp.before_taxes = inv.before_taxes;
            temp.client = inv.client;
            temp.date = inv.date;
            temp.discount = inv.discount;
            temp.due_date = inv.due_date;
            temp.id = inv.id;
            temp.items = inv.items;
            temp.manual_sequence_number = inv.manual_sequence_number;
            temp.mb_reference = inv.mb_reference;
            temp.message = inv.message;
            temp.observations = inv.observations;
            temp.permalink = inv.permalink;
            temp.reference = inv.reference;
            temp.retention = inv.retention;
            temp.sequence_id = inv.sequence_id;
            temp.sequence_number = inv.sequence_number;
            temp.state = inv.state;
            temp.status = inv.status;
            temp.sum = inv.sum;
            temp.tax_exemption = inv.tax_exemption;
            temp.taxes = inv.taxes;
            temp.total = inv.total;
            temp.type = inv.type;
            temp.saft_hash = inv.saft_hash;
            temp.currency = inv.currency;

            return temp;


        }


        /// <summary>
        /// Same field-by-field copy into a proforma, the last of the typed conversions used by the
        /// document endpoints.
        /// </summary>
        private proforma Invoice_To_Proforma(invoice inv)
        {
            proforma temp = new proforma();

            temp.archived = inv.archived;
            temp.before_taxes = inv.before_taxes;
            temp.client = inv.client;
            temp.date = inv.date;
            temp.discount = inv.discount;
            temp.due_date = inv.due_date;
            temp.id = inv.id;
            temp.items = inv.items;
            temp.manual_sequence_number = inv.manual_sequence_number;
            temp.mb_reference = inv.mb_reference;
            temp.message = inv.message;
            temp.observations = inv.observations;
            temp.permalink = inv.permalink;
            temp.reference = inv.reference;
            temp.retention = inv.retention;
            temp.sequence_id = inv.sequence_id;
            temp.sequence_number = inv.sequence_number;
            temp.state = inv.state;
            temp.status = inv.status;
            temp.sum = inv.sum;
            temp.tax_exemption = inv.tax_exemption;
            temp.taxes = inv.taxes;
            temp.total = inv.total;
            temp.type = inv.type;
            temp.saft_hash = inv.saft_hash;
            temp.currency = inv.currency;

            return temp;


        }


    }//class end
}
