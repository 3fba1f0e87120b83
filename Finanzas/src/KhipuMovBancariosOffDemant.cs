using System.Net.Http;
using System.Net.Http.Headers;
using System.Net;

namespace Finanzas
{
    public class KhipuMovBancariosOffDemant
    {
        public HttpStatusCode responseStatusCode;

        public KhipuMovBancariosOffDemant()
        {
            // 09-11-2023 responseStatusCode = variable que se usara para validar si el webservice en invocado fue respondido correctamente, de lo contrario se mostrará el error
            // en caso de exito retornará "OK", caso contrario algún mensaje en especifico
            responseStatusCode = HttpStatusCode.OK;
        }

        // 09-11-2023 metodo que obtiene todo el detalle de los movimientos del banco chileno obtenidos mediante API KHIPU
         public string ObtenerMovBancariosOffDemant(int idContrato, int idEmpresa, string cuentaBancaria, int mes, int periodo, int banco)
        {
            using (var httpClient = new HttpClient())
            {
                string _urlBancos = MdlVariables.urlBancos + $"/khipu/bancos/leer1/{idContrato}/{idEmpresa}/{cuentaBancaria}/{mes}/{periodo}/{banco}";

                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", MdlVariables.token);

                HttpResponseMessage response = httpClient.GetAsync(_urlBancos).GetAwaiter().GetResult();

                responseStatusCode = response.StatusCode;

                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    return result;
                }
                else
                {
                    string result = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    return result;
                }
            }
        }
    }
}
