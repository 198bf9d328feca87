/*
 * One error reported by the service; the message and field name both default to empty strings and
 * are formatted by validResponse.
 */
namespace ApiZenvafenPedido.Models
{
    public class BaseResponseError
    {
        public string mensagem { get; set; }
        public string campo { get; set; }

        public BaseResponseError()
        {
            mensagem = string.Empty;
            campo = string.Empty;
        }
    }
}
