/*
 * Adds a list of installed INF entries to an installed package record.
 */
using System.Collections.Generic;

namespace UWDBootstrapper_Common.InstalledPackages
{
    public class InstalledInfPackage : InstalledPackage
    {
        #region Public Fields

        public List<InstalledInf> InstalledInfs;

        #endregion Public Fields
    }
}
