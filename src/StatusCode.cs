/*
 * Names HTTP status codes with a Description label each; every member's value is its numeric HTTP
 * code.
 */
using System.ComponentModel;

namespace ApiZenvafenPedido
{
    public enum StatusCode
    {
        [Description("OK")]
        Ok = 200,

        [Description("CREATED")]
        Create = 201,

        [Description("BAD REQUEST")]
        BadRequest = 400,

        [Description("PRECONDITTION FAILED")]
        PreconditionFailed = 412,

        /// <summary>
        /// This label is the number itself rather than a reason phrase.
        /// </summary>
        [Description("429")]
        TooManyRequest = 429,

        [Description("NOT FOUND")]
        NotFound = 404,

        [Description("Unauthorized")]
        Unauthorized = 401,

        [Description("ACCEPTED")]
        Accepted = 202,

    }
}
