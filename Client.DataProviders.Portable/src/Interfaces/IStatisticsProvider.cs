namespace Client.DataProviders.Portable.Interfaces
{
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// The StatisticsProvider interface.
    /// </summary>
    public interface IStatisticsProvider
    {
        /// <summary>The add installation statistic.</summary>
        /// <param name="deviceType">The device type.</param>
        /// <param name="processorString">The processor string.</param>
        /// <param name="os">The operational system.</param>
        /// <param name="osActivationDate">The operational system activation date.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        Task AddInstallationStatistic(string deviceType, string processorString, string os, DateTime osActivationDate);
    }
}
