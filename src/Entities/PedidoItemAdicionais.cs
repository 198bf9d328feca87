/*
 * Wrapper whose adicional children sit directly under an adicionais root; the list stays null
 * until it is assigned or deserialized.
 */
namespace ApiZenvafenPedido.Entities
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [Serializable]
    [JsonObject]
    [XmlRoot(ElementName = "adicionais")]
    public class PedidoItemAdicionais
    {
        [XmlElement("adicional")]
        public List<PedidoItemAdicional> adicionais { get; set; }

        public PedidoItemAdicionais()
        {
        }
    }
}
