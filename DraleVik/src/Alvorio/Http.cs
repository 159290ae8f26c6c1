namespace Alvorio
{
    /// <summary>
    /// Web service calls: 008's Http (a relative address is taken from the setting ZTBServiceUrl).
    /// </summary>
    public class Http : Alvorio.ZTBIntelligentEvaluation.Common.Http
    {
    }
}
