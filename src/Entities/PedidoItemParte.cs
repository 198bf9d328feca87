/*
 * One part of an order item, read from parte elements placed directly inside an item; it carries
 * codes and an observation but no price.
 */
namespace ApiZenvafenPedido.Entities
{
    using Newtonsoft.Json;
    using System.Xml.Serialization;
    using System;

    [Serializable]
    [JsonObject]
    [XmlRoot("parte")]
    public class PedidoItemParte
    {
        [XmlElement("CodPdvItem")]
        public string CodPdvItem { get; set; }

        [XmlElement("ObsParte")]
        public string ObsParte { get; set; }

        [XmlElement("CodPdvGrupo")]
        public string CodPdvGrupo { get; set; }

        public PedidoItemParte()
        {
        }
    }
}
