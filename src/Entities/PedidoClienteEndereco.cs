/*
 * Delivery address nested under an order's endereco element, filled field by field by
 * XmlSerializer; any element absent from the XML leaves its property null.
 */
namespace ApiZenvafenPedido.Entities
{
    using Newtonsoft.Json;
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [JsonObject]
    [XmlRoot(ElementName = "endereco")]
    public class PedidoClienteEndereco
    {
        [XmlElement("rua")]
        public string rua { get; set; }

        [XmlElement("numero")]
        public string numero { get; set; }

        [XmlElement("complemento")]
        public string complemento { get; set; }

        [XmlElement("referencia")]
        public string referencia { get; set; }

        [XmlElement("bairro")]
        public string bairro { get; set; }

        [XmlElement("cidade")]
        public string cidade { get; set; }

        [XmlElement("estado")]
        public string estado { get; set; }

        /// <summary>
        /// numero and cep are strings, so leading zeros and separators are kept exactly as
        /// received.
        /// </summary>
        [XmlElement("cep")]
        public string cep { get; set; }

        public PedidoClienteEndereco()
        {
        }
    }
}
