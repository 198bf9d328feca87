/*
 * Customer details nested under an order's cliente element. XmlSerializer fills each string
 * property from its named element, and a missing element leaves that property null.
 */
namespace ApiZenvafenPedido.Entities
{
    using Newtonsoft.Json;
    using System.Xml.Serialization;
    using System;

    [Serializable]
    [JsonObject]
    [XmlRoot(ElementName = "cliente")]
    public class PedidoCliente
    {
        [XmlElement("codigo")]
        public string codigo { get; set; }

        [XmlElement("nome")]
        public string nome { get; set; }

        [XmlElement("telefone")]
        public string telefone { get; set; }

        [XmlElement("email")]
        public string email { get; set; }

        [XmlElement("FaceCliente")]
        public string FaceCliente { get; set; }

        public PedidoCliente()
        {
        }
    }
}
