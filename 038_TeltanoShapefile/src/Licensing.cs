using Teltano.Licensing;

namespace Teltano.Shapefile
{
    internal class Licensing
    {
        internal static bool authorized { get; private set; } = false;        
        
        /// <summary>
        /// Valida se o componente possui licença para uma determinada funcionalidade
        /// </summary>
        /// <param name="feature">Chave relativa à funcionalidade</param>
        /// <returns>Retorna verdadeiro ou falso se a funcionalidade está ou não disponível</returns>
        internal static bool ValidateFeature(string feature)
        {
            // Once any feature key validates, authorized stays true for the process, so later
            // checks for any key skip the provider call.
            if (!authorized)
                authorized = LicenseProvider.ValidateFeature(feature);
            return authorized;
        }
    }
}
