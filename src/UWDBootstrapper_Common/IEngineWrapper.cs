/*
 * Wraps the Burn engine behind an interface, so bundle code can read and write engine variables,
 * format and escape strings, evaluate conditions, run detect, plan and apply, launch approved
 * executables, log, elevate and quit. Variable access is split by kind (numeric, string, secure
 * string, version). Each kind has its own Contains check, so a caller can test whether a variable
 * exists before reading it.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System;
using System.Security;

namespace UWDBootstrapper_Common
{
    public interface IEngineWrapper
    {
        void Apply(IntPtr hwndParent);
        string EscapeString(string input);
        bool EvaluateCondition(string condition);
        string FormatString(string format);
        long GetNumericVariable(string variable);
        int GetPackageCount();
        SecureString GetSecureStringVariable(string variable);
        string GetStringVariable(string variable);
        Version GetVersionVariable(string variable);
        /// <summary>
        /// The two overloads differ only in whether a wait-for-input-idle timeout is passed.
        /// </summary>
        void LaunchApprovedExe(IntPtr hwndParent, string approvedExeForElevationId, string arguments, int waitForInputIdleTimeout);
        void LaunchApprovedExe(IntPtr hwndParent, string approvedExeForElevationId, string arguments);
        void Log(LogLevel level, string message);
        Version LongToVersion(long version);
        Version NormalizeVersion(Version version);
        bool NumericVariablesContains(string variable);
        void Plan(LaunchAction action);
        void Quit(int exitCode);
        bool SecureStringVariablesContains(string variable);
        void SetNumericVariable(string variable, long value);
        void SetSecureStringVariable(string variable, SecureString value);
        /// <summary>
        /// The optional bracket-escaping flag is false when a caller omits it.
        /// </summary>
        void SetStringVariable(string variable, string value, bool escapeSquareBrackets = false);
        void SetVersionVariable(string variable, Version value);
        bool StringVariablesContains(string variable);
        void CloseSplashScreen();
        /// <summary>
        /// Detect can be called with a parent window handle or without one.
        /// </summary>
        void Detect(IntPtr hwndParent);
        void Detect();
        long VersionToLong(Version version);
        bool VersionVariablesContains(string variable);
        bool Elevate(IntPtr hwndParent);
    }
}
