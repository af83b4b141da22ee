/*
 * Describes one package in the bundle: its identity, display text, version and payloads, and
 * whether it is installable and installed. It also carries a settable plan action and a settable
 * install result, which hold the decision and the outcome for that package.
 */
using System;
using System.Collections.Generic;

namespace UWDBootstrapper_Common
{
    public interface IPackage
    {
        string Description { get; set; }
        bool DisplayInternalUI { get; set; }
        string DisplayName { get; set; }
        string Id { get; set; }
        bool Installable { get; set; }
        bool IsInstalled { get; set; }
        string LogPathVariable { get; set; }
        List<IPayload> Payloads { get; set; }
        PackagePlanAction PlanAction { get; set; }
        PackageInstallResult Result { get; set; }
        string Version { get; set; }
    }
}
