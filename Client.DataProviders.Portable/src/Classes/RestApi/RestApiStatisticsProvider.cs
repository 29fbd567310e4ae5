using System;
using System.Threading.Tasks;
using Client.DataProviders.Portable.Interfaces;

namespace Client.DataProviders.Portable.Classes.RestApi
{
  /// <summary>
  /// Статистика работы Rest Api системы
  /// </summary>
  public class RestApiStatisticsProvider : IStatisticsProvider
  {
    
    private readonly IRestApi _api;

    public RestApiStatisticsProvider(IRestApi api)
    {
      _api = api;
    }
    
    /// <summary>
    /// Записать в базу данных системы статистику об установках клиентской программы
    /// </summary>
 
    public async Task AddInstallationStatistic(string deviceType, string processorString, string os, DateTime osActivationDate)
    {
      var content = new
      {
        deviceType,
        processorString,
        os,
        osActivationDate = osActivationDate.ToString("u")
      };
      await _api.Post<object>("api/statistics/installations", content);
    }
  }
}
