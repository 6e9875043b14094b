/*
 * Chooses the export job for an account's settings, returning null when the settings or their job
 * list are missing.
 */
using System;
using System.Linq;

namespace Selletec.ErpLink.Contracts
{
    public static class CommonAccountSettingsExtensions
    {
        public static ExportJob GetDefaultExportJob(this CommonAccountSettings settings)
        {
            if (settings?.ExportJobs == null)
            {
                return null;
            }
            var jobList = settings.ExportJobs;
            // A single job is taken even if its Default flag is false; otherwise the first job
            // marked Default wins, so an empty list ends in the exception.
            var jobItem = jobList.Count == 1 ? jobList.First() : jobList.FirstOrDefault(x => x.Default);
            if (jobItem != null)
            {
                return jobItem;
            }
            throw new InvalidOperationException("Default export job is not found.");
        }
    }
}
