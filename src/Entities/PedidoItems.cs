/*
 * Wrapper binding an itens root to a list of item children; the list is null until assigned or
 * deserialized.
 */
namespace ApiZenvafenPedido.Entities
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [Serializable]
    [JsonObject]
    [XmlRoot(ElementName = "itens")]
    public class PedidoItems
    {
        [XmlElement("item")]
        public List<PedidoItem> itens { get; set; }

        public PedidoItems()
        {
        }
    }
}
