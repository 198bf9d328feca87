// Stand-in of the remote orders web service (wsccm_v2.php and wsMensageiro.php) for this machine:
// it listens on localhost only, keeps its orders in memory from an XML file and answers the library's providers.
namespace ZenvafenPedidosStub
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Text.Json;
    using System.Threading;
    using System.Xml.Linq;

    public class ServicoPedidos : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string token;
        private readonly XDocument pedidos;
        private readonly HashSet<string> importados = new HashSet<string>();

        public ServicoPedidos(int porta, string token, string arquivoPedidos)
        {
            this.token = token;
            pedidos = XDocument.Load(arquivoPedidos);
            listener.Prefixes.Add($"http://localhost:{porta}/");
        }

        public void iniciar()
        {
            listener.Start();
            new Thread(atender) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void atender()
        {
            while (true)
            {
                HttpListenerContext contexto;
                try
                {
                    contexto = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                try
                {
                    responder(contexto.Request, contexto.Response);
                }
                catch (Exception e)
                {
                    escrever(contexto.Response, 500, erroJson(e.Message), "application/json");
                }
            }
        }

        private void responder(HttpListenerRequest request, HttpListenerResponse response)
        {
            var q = request.QueryString;
            string caminho = request.Url.AbsolutePath;
            string funcao = q["funcao"] ?? (q["import"] != null ? "import" : "lista");
            bool lista = caminho == "/wsccm_v2.php" && funcao == "lista";

            if (caminho != "/wsccm_v2.php" && caminho != "/wsMensageiro.php")
            {
                escrever(response, 404, erroJson("Recurso não encontrado."), "application/json");
                return;
            }

            if (q["token"] != token)
            {
                if (lista)
                    escrever(response, 401, new XElement("ErrorResponse", new XElement("ErrorMessage", "Token inválido.")).ToString(), "application/xml");
                else
                    escrever(response, 401, erroJson("Token inválido."), "application/json");
                return;
            }

            if (caminho == "/wsMensageiro.php")
            {
                string texto = Encoding.UTF8.GetString(Convert.FromBase64String(q["msg"]));
                Console.WriteLine($"Mensagem da filial {q["codFilial"]} ao cliente {q["codCliente"]}: {texto}");
                escrever(response, 200, JsonSerializer.Serialize(new { status = "OK", msg = texto }), "application/json");
                return;
            }

            switch (request.HttpMethod + " " + funcao)
            {
                case "GET lista":
                    escrever(response, 200, new XElement("pedidos", pendentes()).ToString(), "application/xml");
                    break;

                case "GET activePing":
                case "GET passivePing":
                    int codFilial = int.Parse(q["codFilial"]);
                    int aguardando = pendentes().Count(p => (int)p.Element("CodigoFilial") == codFilial);
                    escrever(response, 200, JsonSerializer.Serialize(new
                    {
                        funcao,
                        codFilial,
                        primeiraVerificacao = int.Parse(q["primeiraVerificacao"]),
                        mensagem = $"{aguardando} pedido(s) aguardando importação na filial {codFilial}."
                    }), "application/json");
                    break;

                case "POST import":
                case "POST aceitarPedido":
                case "POST recusarPedido":
                case "POST updateStatus":
                    XElement pedido = pedidos.Root.Elements("pedido").FirstOrDefault(p => (string)p.Element("nroPedido") == (q["import"] ?? q["pedido"]));
                    if (pedido == null)
                    {
                        escrever(response, 404, erroJson("Pedido não encontrado."), "application/json");
                        break;
                    }
                    alterar(response, funcao, pedido, q["valor"]);
                    break;

                default:
                    escrever(response, 400, erroJson($"Função inválida: {request.HttpMethod} {funcao}."), "application/json");
                    break;
            }
        }

        private void alterar(HttpListenerResponse response, string funcao, XElement pedido, string valor)
        {
            string nroPedido = (string)pedido.Element("nroPedido");
            string texto;
            string corpo = null;

            if (funcao == "import")
            {
                importados.Add(nroPedido);
                texto = $"Pedido {nroPedido} importado.";
            }
            else if (funcao == "updateStatus")
            {
                pedido.SetElementValue("StatusAcompanhamento", int.Parse(valor));
                texto = $"Status de acompanhamento do pedido {nroPedido}: {valor}.";
            }
            else
            {
                string status = funcao == "aceitarPedido" ? "ACEITO" : "RECUSADO";
                pedido.SetElementValue("StatusPedido", status);
                texto = $"Pedido {nroPedido}: {status}.";
                corpo = JsonSerializer.Serialize(new { funcao, pedido = int.Parse(nroPedido), msg = texto, resultado = status });
            }

            Console.WriteLine(texto);
            escrever(response, 200, corpo ?? texto, corpo == null ? "text/plain" : "application/json");
        }

        private IEnumerable<XElement> pendentes()
        {
            return pedidos.Root.Elements("pedido").Where(p => !importados.Contains((string)p.Element("nroPedido")));
        }

        private static string erroJson(string mensagem)
        {
            return JsonSerializer.Serialize(new Dictionary<string, string> { { "Error Message", mensagem } });
        }

        private static void escrever(HttpListenerResponse response, int status, string corpo, string tipo)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(corpo);
            response.StatusCode = status;
            response.ContentType = tipo + "; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }
    }
}
