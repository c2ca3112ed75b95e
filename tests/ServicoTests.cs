/*
 * Drives the REST service end to end over HTTP on localhost, each test acting as a fresh company
 * whose API key K comes from Ajuda.NovaEmpresa. xUnit builds a new instance of the class for every
 * test, so each test has its own key and, through it, its own Verba database. That is why counts
 * such as three clients or two documents hold no matter what other tests created. Calls go through
 * Ajuda.Pedido, which returns the status code for error answers too. Answers are read with
 * Ajuda.Valor or counted with regular expressions.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Tests.Ajuda;

namespace Tests
{
    // The REST service over HTTP, started by its own start code (Program.Iniciar) on a loopback port.
    public class ServicoTests
    {
        /// <summary>
        /// This runs once per test instance, so every test method gets a new company. The first
        /// call in the run also starts the service.
        /// </summary>
        private readonly string K = NovaEmpresa();

        /// <summary>
        /// Posts the body with the key and asserts the status. The default is 201, and items and
        /// documents pass 200. It returns the text of the first id element in the answer, or null
        /// if there is none.
        /// </summary>
        private string Cria(string caminho, string corpo, int esperado = 201)
        {
            string r;
            Assert.Equal(esperado, Pedido("POST", caminho + "?api_key=" + K, corpo, out r));
            return Valor(r, "id");
        }

        /// <summary>
        /// Builds one line item with tax id 1 and, by default, quantity 2. The client part is raw
        /// XML, so a caller can pass a code, a name with other fields, or nothing.
        /// </summary>
        private static string Fatura(string raiz, string cliente, string preco, string qtd = "2") =>
            $"<{raiz}><date>01/12/2026</date><due_date>31/12/2026</due_date><client>{cliente}</client>" +
            $"<items><item><name>Caneta</name><unit_price>{preco}</unit_price><quantity>{qtd}</quantity><tax><id>1</id></tax></item></items></{raiz}>";

        [Fact]
        public void Clientes_criar_obter_alterar_listar_e_procurar()
        {
            string r;
            // The name is sent with spaces around it, and the GET below expects Ana, so the
            // service trims it.
            string id = Cria("/clients.xml", "<client><name> Ana </name><email>ana@x.pt</email><phone>111</phone></client>");
            Cria("/clients.xml", "<client><name>Bruno</name></client>");
            Cria("/clients.xml", "<client><name>Carla</name></client>");

            Assert.Equal(200, Pedido("GET", $"/clients/{id}.xml?api_key={K}", null, out r));
            Assert.Equal("Ana", Valor(r, "name"));

            // The PUT carries only a phone. The GET after it still shows the name and email, so a
            // partial body changes only the fields it sends.
            Assert.Equal(200, Pedido("PUT", $"/clients/{id}.xml?api_key={K}", "<client><phone>222</phone></client>", out r));
            Assert.Equal(200, Pedido("GET", $"/clients/{id}.xml?api_key={K}", null, out r));
            Assert.Equal(new[] { "Ana", "ana@x.pt", "222" }, new[] { Valor(r, "name"), Valor(r, "email"), Valor(r, "phone") });

            // With three clients and per_page=2, page 2 holds only the third one, Carla.
            Pedido("GET", $"/clients.xml?api_key={K}&page=2&per_page=2", null, out r);
            Assert.Equal(new[] { "Carla" }, Regex.Matches(r, "<name>([^<]+)</name>").Cast<Match>().Select(m => m.Groups[1].Value));
            Pedido("GET", $"/clients.xml?api_key={K}", null, out r);
            Assert.Equal(3, Regex.Matches(r, "<client>").Count);

            // find-by-name matches bruno to Bruno regardless of case. find-by-code takes the id
            // that creation returned.
            Assert.Equal(200, Pedido("GET", $"/clients/find-by-name.xml?client_name=bruno&api_key={K}", null, out r));
            Assert.Equal("Bruno", Valor(r, "name"));
            Assert.Equal(200, Pedido("GET", $"/clients/find-by-code.xml?client_code={id}&api_key={K}", null, out r));
            Assert.Equal("Ana", Valor(r, "name"));
        }

        [Fact]
        public void Documentos_de_um_cliente_com_filtro_e_paginas()
        {
            string r;
            string ana = Cria("/clients.xml", "<client><name>Ana</name></client>");
            string bruno = Cria("/clients.xml", "<client><name>Bruno</name></client>");
            // Ana gets an invoice and a quote. Bruno's invoice shows that the per-client route
            // leaves other clients' documents out.
            string f1 = Cria("/invoices.xml", Fatura("invoice", $"<code>{ana}</code>", "10"), 200);
            Cria("/quotes.xml", Fatura("quote", $"<code>{ana}</code>", "5"), 200);
            Cria("/invoices.xml", Fatura("invoice", $"<code>{bruno}</code>", "7"), 200);
            // Only f1 is finalized, so the status filters below can tell it from the quote, which
            // is still a draft.
            Pedido("PUT", $"/invoice/{f1}/change-state.xml?api_key={K}", "<invoice><state>finalized</state></invoice>", out r);

            Assert.Equal(200, Pedido("GET", $"/clients/{ana}/invoices.xml?api_key={K}", null, out r));
            // Without a filter, both of Ana's documents are counted.
            Assert.Equal(new[] { "2", "2" }, new[] { Valor(r, "entries"), Valor(r, "total_entries") });

            // Only f1 fits final or draft, type invoice and not archived. With page 1 of size 1,
            // every paging field comes out as 1.
            Pedido("POST", $"/clients/{ana}/invoices.xml?api_key={K}&page=1&per_page=1",
                "<filter><status><option>final</option><option>draft</option></status><by_type><option>invoice</option></by_type><archieved><option>non_archived</option></archieved></filter>", out r);
            Assert.Equal(new[] { "1", "1", "1", "1", "1" }, new[] { "current_page", "entries", "total_entries", "total_pages", "per_page" }.Select(e => Valor(r, e)));
            Assert.Equal(f1, Valor(r, "id"));

            // Only the quote is a draft. On page 2 of a one-per-page list, total_entries counts
            // that one match, while entries counts what is on this page, which is nothing.
            Pedido("POST", $"/clients/{ana}/invoices.xml?api_key={K}&page=2&per_page=1", "<filter><status><option>draft</option></status></filter>", out r);
            Assert.Equal(new[] { "1", "0" }, new[] { Valor(r, "total_entries"), Valor(r, "entries") });

            // The same kind of filter is serialized by DataContractSerializer from the service's
            // own filter class. This shows the service also takes that form, not only hand-written
            // XML.
            ObbeRix.filter filtro = new ObbeRix.filter();
            filtro.status.Add(new ObbeRix.opt("final"));
            MemoryStream corpo = new MemoryStream();
            new System.Runtime.Serialization.DataContractSerializer(typeof(ObbeRix.filter)).WriteObject(corpo, filtro);
            Pedido("POST", $"/clients/{ana}/invoices.xml?api_key={K}", System.Text.Encoding.UTF8.GetString(corpo.ToArray()), out r);
            Assert.Equal(new[] { "1", f1 }, new[] { Valor(r, "total_entries"), Valor(r, "id") });
        }

        [Fact]
        public void Artigos_criar_obter_alterar_listar_apagar_e_imagem()
        {
            string r, tipo;
            // Items answer 200, and the id is the one given in the body, A1, not one the service
            // chooses.
            string id = Cria("/items.xml", "<item><unit_price>2.50</unit_price><name>Caneta</name><tax><id>1</id></tax><id>A1</id></item>", 200);
            Assert.Equal("A1", id);
            Cria("/items.xml", "<item><name>Lápis</name><unit_price>1</unit_price></item>", 200);

            Assert.Equal(200, Pedido("GET", $"/items/A1.xml?api_key={K}", null, out r));
            // With no description sent, description comes back equal to the name. unit_price has
            // two decimals, and tax 1 resolves to IVA23 at 23.
            Assert.Equal(new[] { "Caneta", "Caneta", "2.50" }, new[] { Valor(r, "name"), Valor(r, "description"), Valor(r, "unit_price") });
            Assert.Contains("<tax><id>1</id><name>IVA23</name><value>23</value>", r);
            Assert.Equal(200, Pedido("PUT", $"/items/A1.xml?api_key={K}", "<item><name>Caneta azul</name><unit_price>3</unit_price></item>", out r));
            Assert.Equal("Caneta azul", Valor(r, "name"));
            Pedido("GET", $"/items.xml?api_key={K}", null, out r);
            Assert.Equal(2, Regex.Matches(r, "<item>").Count);

            // An 8x6 PNG is uploaded, and the download comes back as image/jpeg with the same
            // width of 8.
            MemoryStream png = new MemoryStream();
            new Bitmap(8, 6).Save(png, System.Drawing.Imaging.ImageFormat.Png);
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.UploadData($"http://localhost:{Porta}/VeWebService/itempics/A1.xml?api_key={K}", png.ToArray());
            byte[] imagem = wc.DownloadData($"http://localhost:{Porta}/VeWebService/itempics/A1.xml?api_key={K}");
            Assert.Equal("image/jpeg", wc.ResponseHeaders["Content-Type"]);
            Assert.Equal(8, new Bitmap(new MemoryStream(imagem)).Width);

            // After the DELETE, the same id answers 404.
            Assert.Equal(200, Pedido("DELETE", $"/items/A1.xml?api_key={K}", null, out r));
            Assert.Equal(404, Pedido("GET", $"/items/A1.xml?api_key={K}", null, out r, out tipo));
        }

        [Fact]
        public void Impostos_criar_obter_listar_e_alterar_recusado()
        {
            string r;
            // Tax creation answers 201 with the new id. The new tax then lists beside IVA23, which
            // the company already has.
            string id = Cria("/taxes.xml", "<tax><value>5.5</value><name>IVA5</name><region>PT-AC</region></tax>");
            Assert.Equal(200, Pedido("GET", $"/taxes/{id}.xml?api_key={K}", null, out r));
            Assert.Equal(new[] { "IVA5", "5.5", "PT-AC" }, new[] { Valor(r, "name"), Valor(r, "value"), Valor(r, "region") });
            Pedido("GET", $"/taxes.xml?api_key={K}", null, out r);
            Assert.Contains("<name>IVA5</name>", r);
            Assert.Contains("<name>IVA23</name>", r);
            // Taxes can't be changed over the API. A PUT gets 405, and the reason is in an error
            // element.
            Assert.Equal(405, Pedido("PUT", $"/taxes/{id}.xml?api_key={K}", "<tax><name>X</name></tax>", out r));
            Assert.Equal("Altere os impostos no Verba!", Valor(r, "error"));
        }

        /// <summary>
        /// Each row gives the collection route, the XML root element, the value expected in type,
        /// and the route segment used for change-state.
        /// </summary>
        [Theory]
        [InlineData("invoices", "invoice", "invoice", "invoice")]
        [InlineData("invoice_receipts", "invoice_receipt", "invoicereceipt", "invoice_receipts")]
        [InlineData("simplified_invoices", "simplified_invoice", "simplifiedinvoice", "simplified_invoices")]
        [InlineData("credit_notes", "credit_note", "creditnote", "credit_notes")]
        [InlineData("debit_notes", "debit_note", "debitnote", "debit_notes")]
        [InlineData("transports", "transport", "transport", "transports")]
        [InlineData("shippings", "shipping", "shipping", "shippings")]
        [InlineData("devolutions", "devolution", "devolution", "devolutions")]
        [InlineData("quotes", "quote", "quote", "quotes")]
        [InlineData("proformas", "proforma", "proforma", "proformas")]
        public void Documentos_criar_obter_alterar_listar_e_mudar_estado(string rota, string raiz, string tipo, string rotaEstado)
        {
            string r;
            string cli = Cria("/clients.xml", "<client><name>Ana</name></client>");
            // The first document names an existing client but sends another name and address. The
            // second has no client code, only a name and a fiscal id.
            string id = Cria($"/{rota}.xml", Fatura(raiz, $"<code>{cli}</code><name>Ana Nova</name><address>Rua Nova 1</address>", "10.5"), 200);
            Cria($"/{rota}.xml", Fatura(raiz, "<name>Avulso</name><fiscal_id>123</fiscal_id>", "1"), 200);

            Assert.Equal(200, Pedido("GET", $"/{rota}/{id}.xml?api_key={K}", null, out r));
            // Two units at 10.5 make 21.00 before taxes, 21 x 0.23 = 4.83 of tax, and 25.83 in
            // total. The name and address shown are the ones sent with the document.
            Assert.Equal(new[] { tipo, "Ana Nova", "Rua Nova 1", "21.00", "4.83", "25.83", "2", "10.5" },
                new[] { Valor(r, "type"), Valor(r, "name"), Valor(r, "address"), Valor(r, "before_taxes"), Valor(r, "taxes"), Valor(r, "total"), Valor(r, "quantity"), Valor(r, "unit_price") });
            Assert.Equal(200, Pedido("GET", $"/documents/{id}.xml?api_key={K}", null, out r));
            Assert.Equal(tipo, Valor(r, "type"));
            // The client record keeps its own name and an empty address, so what the document
            // carried did not change the client.
            Pedido("GET", $"/clients/{cli}.xml?api_key={K}", null, out r);
            Assert.Equal(new[] { "Ana", "" }, new[] { Valor(r, "name"), Valor(r, "address") });

            // The PUT replaces the lines: 1 x 20 plus 23% gives 24.60.
            Assert.Equal(200, Pedido("PUT", $"/{rota}/{id}.xml?api_key={K}", Fatura(raiz, $"<code>{cli}</code>", "20", "1"), out r));
            Assert.Equal(new[] { tipo, "24.60" }, new[] { Valor(r, "type"), Valor(r, "total") });

            Pedido("GET", $"/{rota}.xml?api_key={K}", null, out r);
            Assert.Equal(2, Regex.Matches(r, "<sequence_number>").Count);
            // The search goes through /invoices.xml for every kind, with type choosing it. Only
            // the walk-in document matches: text avulso matches Avulso, its before-tax total 2 (2
            // x 1) lies within 1.5 to 2, and its date is 01/12/2026.
            Pedido("GET", $"/invoices.xml?api_key={K}&type={tipo}&text=avulso&total_before_taxes_from=1.5&total_before_taxes_to=2&date_from=01/12/2026&date_to=01/12/2026", null, out r);
            Assert.Equal("Avulso", Valor(r, "name"));
            Assert.Equal(1, Regex.Matches(r, "<sequence_number>").Count);

            // Plain invoices change state through /invoice/{id}, while the other kinds use their
            // rotaEstado segment.
            string caminhoEstado = rota == "invoices" ? $"/invoice/{id}" : $"/{rotaEstado}/{id}";
            Assert.Equal(200, Pedido("PUT", $"{caminhoEstado}/change-state.xml?api_key={K}", $"<{raiz}><state>finalized</state></{raiz}>", out r));
            Pedido("GET", $"/documents/{id}.xml?api_key={K}", null, out r);
            Assert.Equal("final", Valor(r, "status"));
            // An unknown state and a document id that does not exist both give 422.
            Assert.Equal(422, Pedido("PUT", $"{caminhoEstado}/change-state.xml?api_key={K}", $"<{raiz}><state>perdido</state></{raiz}>", out r));
            Assert.Equal(422, Pedido("PUT", $"/invoice/999/change-state.xml?api_key={K}", "<invoice><state>finalized</state></invoice>", out r));
        }

        [Fact]
        public void Pagamento_parcial_da_recibo_e_documentos_relacionados()
        {
            string r;
            string cli = Cria("/clients.xml", "<client><name>Ana</name></client>");
            string id = Cria("/invoices.xml", Fatura("invoice", $"<code>{cli}</code>", "10"), 200);
            string pagamento = "<partial_payment><amount>{0}</amount><payment_mechanism>NU</payment_mechanism><note>Parte</note><payment_date>05/12/2026</payment_date></partial_payment>";

            // The invoice totals 24.60 (2 x 10 plus 23%). Paying 20.00 leaves 4.60, and the answer
            // describes the new receipt, dated as the payment.
            Assert.Equal(200, Pedido("POST", $"/documents/{id}/partial_payments.xml?api_key={K}", string.Format(pagamento, "20.00"), out r));
            string recibo = Valor(r, "id");
            Assert.Equal(new[] { "20.00", "Ana", "05/12/2026" }, new[] { Valor(r, "total"), Valor(r, "name"), Valor(r, "date") });
            // A payment of 4.61 exceeds the 4.60 still owed and is refused with 404. Exactly 4.60
            // is accepted, and the status check at the end shows the invoice settled.
            Assert.Equal(404, Pedido("POST", $"/documents/{id}/partial_payments.xml?api_key={K}", string.Format(pagamento, "4.61"), out r));
            Assert.Equal(200, Pedido("POST", $"/documents/{id}/partial_payments.xml?api_key={K}", string.Format(pagamento, "4.60"), out r));

            Assert.Equal(200, Pedido("GET", $"/receipts/{recibo}.xml?api_key={K}", null, out r));
            Assert.Equal(new[] { recibo, "20.00", "Ana" }, new[] { Valor(r, "id"), Valor(r, "total"), Valor(r, "name") });
            Assert.Contains("/receipts/" + recibo + ".xml", Valor(r, "permalink"));
            // The answer holds two invoice elements, one for each of the two payments made.
            Pedido("GET", $"/document/{id}/related_documents.xml?api_key={K}", null, out r);
            Assert.Equal(2, Regex.Matches(r, "<invoice>").Count);
            Pedido("GET", $"/documents/{id}.xml?api_key={K}", null, out r);
            Assert.Equal("settled", Valor(r, "status"));
        }

        [Fact]
        public void Pdf_do_documento_e_envio_por_email_em_todas_as_rotas()
        {
            string r, tipo;
            // This invoice has only a client name and no code.
            string id = Cria("/invoices.xml", Fatura("invoice", "<name>Ana</name>", "10"), 200);
            // Pedido returns the PDF as text. The %PDF header and the client's name in it are
            // enough for these checks.
            Assert.Equal(200, Pedido("GET", $"/documents/{id}/get-document.xml?api_key={K}", null, out r, out tipo));
            Assert.Equal("application/pdf", tipo);
            Assert.StartsWith("%PDF", r);
            Assert.Contains("Ana", r);

            // Sent mail is read back as .eml files from this temporary folder. Each route uses a
            // new subject, so the test finds its own message among files left by earlier sends.
            string pasta = Path.Combine(Path.GetTempPath(), "VerbaService", "mail");
            foreach (string rota in new[] { "documents", "invoices", "invoice_receipts", "simplified_invoices", "credit_notes", "debit_notes", "transports", "devolutions", "quotes", "proformas" })
            {
                string assunto = Guid.NewGuid().ToString();
                Assert.Equal(200, Pedido("PUT", $"/{rota}/{id}/email-document.xml?api_key={K}",
                    $"<message><client><email>ana@x.pt</email></client><subject>{assunto}</subject><body>Segue</body><cc>cc@x.pt</cc><bcc>bcc@x.pt</bcc></message>", out r));
                // Single fails if no file, or more than one, carries this subject.
                string eml = Directory.GetFiles(pasta, "*.eml").Select(File.ReadAllText).Single(t => t.Contains(assunto));
                Assert.Contains("To: ana@x.pt", eml);
                Assert.Contains("Cc: cc@x.pt", eml);
                Assert.Contains("application/pdf", eml);
            }
        }

        [Fact]
        public void Tabelas_motivos_de_isencao_meios_de_pagamento_e_paises()
        {
            string r;
            // These are fixed lookup tables. The first exemption reason has code M01, and each
            // payment mechanism carries a SAF-T code beside its own code.
            Assert.Equal(200, Pedido("GET", $"/exemption_reasons.xml?api_key={K}", null, out r));
            Assert.Equal("M01", Valor(r, "code"));
            Pedido("GET", $"/payment_mechanisms.xml?api_key={K}", null, out r);
            Assert.Contains("<code>MB</code><description>Multibanco</description><saft_code>CD</saft_code>", r);
            Pedido("GET", $"/countries.xml?api_key={K}", null, out r);
            Assert.Contains("<code>PT</code><description>Portugal</description>", r);
        }

        [Fact]
        public void Erros_chave_desconhecida_id_desconhecido_recusa_do_Verba_e_imagem_invalida()
        {
            string r;
            // Every route listed answers 401 for an unknown key, even where the id or the body
            // would also be wrong.
            foreach (string caminho in new[] { "/clients/1.xml", "/items.xml", "/taxes.xml", "/invoices.xml", "/documents/1.xml", "/countries.xml" })
            {
                Assert.Equal(401, Pedido("GET", caminho + "?api_key=desconhecida", null, out r));
            }
            Assert.Equal(401, Pedido("POST", "/clients.xml?api_key=desconhecida", "<client><name>Ana</name></client>", out r));

            // Ids that don't exist give 404 for clients, documents and the PDF.
            Assert.Equal(404, Pedido("GET", $"/clients/999.xml?api_key={K}", null, out r));
            Assert.Equal(404, Pedido("GET", $"/invoices/999.xml?api_key={K}", null, out r));
            Assert.Equal(404, Pedido("GET", $"/documents/999/get-document.xml?api_key={K}", null, out r));

            // A document with no client at all gives 422 with a message. So does a client code
            // that does not exist, even with a name, and a new client without a name.
            Assert.Equal(422, Pedido("POST", $"/invoices.xml?api_key={K}", Fatura("invoice", "", "1"), out r));
            Assert.Equal("O documento não tem cliente!", Valor(r, "error"));
            Assert.Equal(422, Pedido("POST", $"/invoices.xml?api_key={K}", Fatura("invoice", "<code>999</code><name>Zé</name>", "1"), out r));
            Assert.Equal("O cliente não existe!", Valor(r, "error"));
            Assert.Equal(422, Pedido("POST", $"/clients.xml?api_key={K}", "<client><email>x@x.pt</email></client>", out r));

            Cria("/items.xml", "<item><id>B1</id><name>Caneta</name></item>", 200);
            // Bytes that are not an image give 400.
            Assert.Equal(400, Pedido("POST", $"/itempics/B1.xml?api_key={K}", "isto não é uma imagem", out r));

            string cli = Cria("/clients.xml", "<client><name>Ana</name></client>");
            string id = Cria("/invoices.xml", Fatura("invoice", $"<code>{cli}</code>", "10"), 200);
            // Adding an XML comment inside items is enough to make the update answer 400.
            Assert.Equal(400, Pedido("PUT", $"/invoices/{id}.xml?api_key={K}", Fatura("invoice", $"<code>{cli}</code>", "5").Replace("<items>", "<items><!-- linha 1 -->"), out r));
        }
    }
}
