/*
 * Tests the version expiry rule through VersionChecker and the configuration service's
 * VersionData. The constructor sets up the shared service container with a scripted engine, then
 * creates the configuration service. Build dates are written into a private VersionData field by
 * reflection. Published dates are passed as yyyyMMdd strings, so every check uses dates relative
 * to today.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using DalteRix.Modules.Management.VersionChecker;
using DalteRix.Tests.Services;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Interfaces;
using Xunit;
using ConfigurationService = Flare.ConfigurationService.Service.ConfigurationService;

namespace DalteRix.Tests.Modules
{
    /// <summary>
    /// The expiry rule: the version checker reads the published date from appSettings (the test
    /// App.config has none), the configuration service's VersionData compares it with the build
    /// date the installer wrote to the registry. The tests hand VersionData their own dates.
    /// </summary>
    [Collection("ServiceLocator")]
    public class VersionCheckerTests
    {
        private readonly IConfigurationService config;

        public VersionCheckerTests()
        {
            // The container is prepared before ConfigurationService is constructed.
            ServiceTestSupport.Container(new ServiceTestSupport().ScriptedEngine);
            this.config = new ConfigurationService();
        }

        [Fact]
        public void WithoutAPublishedDateTheVersionHasExpiredAndAnErrorIsLogged()
        {
            List<TraceEventType> logged = new List<TraceEventType>();
            // Only Write is scripted; it records each event type, so the test can require exactly
            // one write, at Error level.
            ILogger logger = Fake.Of<ILogger>(new Dictionary<string, Func<object[], object>> { { "Write", args => { logged.Add((TraceEventType)args[0]); return null; } } });
            VersionChecker checker = new VersionChecker(logger, this.config);

            checker.ValidateVersion();

            Assert.True(checker.VersionHasExpired());
            // With no published date the version counts as expired, but the expiry is not
            // enforced.
            Assert.False(checker.VersionExpirationEnforced());
            Assert.Equal(TraceEventType.Error, Assert.Single(logged));
        }

        [Fact]
        public void ABuildIsValidFor90DaysFromItsDateWithAWarningAfter83()
        {
            IVersionData versionData = this.config.VersionData;

            // Ten days old: valid, and not yet about to expire.
            Assert.False(this.Expired(versionData, DateTime.Today.AddDays(-10)));
            Assert.False(versionData.IsVersionAboutToExpire(Date(DateTime.Today.AddDays(-10))));

            Assert.False(this.Expired(versionData, DateTime.Today.AddDays(-85)));
            // Eighty-five days is past the 83-day warning mark but within 90, so the version is
            // about to expire without having expired.
            Assert.True(versionData.IsVersionAboutToExpire(Date(DateTime.Today.AddDays(-85))));

            Assert.True(this.Expired(versionData, DateTime.Today.AddDays(-91)));
            // Built 91 days ago, the version expires 90 days after its build date: -91 + 90 =
            // yesterday.
            Assert.Equal(DateTime.Today.AddDays(-1), versionData.VersionExpirationTime);
        }

        [Fact]
        public void APublishedDateOtherThanTheBuildDateCountsAsExpired()
        {
            IVersionData versionData = this.config.VersionData;
            SetBuildDate(versionData, DateTime.Today.AddDays(-2));

            // Build two days ago and published date yesterday differ, so the version counts as
            // expired even though it is recent.
            Assert.True(versionData.VersionHasExpired(Date(DateTime.Today.AddDays(-1))));
        }

        private bool Expired(IVersionData versionData, DateTime buildDate)
        {
            SetBuildDate(versionData, buildDate);
            return versionData.VersionHasExpired(Date(buildDate));
        }

        private static string Date(DateTime date)
        {
            // The invariant culture keeps the digits in the Gregorian yyyyMMdd form whatever the
            // thread's culture is.
            return date.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The build date VersionData reads from the registry, which Mono's registry lacks.
        /// </summary>
        private static void SetBuildDate(IVersionData versionData, DateTime buildDate)
        {
            // Depends on the private field name versionBuildDate; if that field is renamed,
            // GetField returns null and this line throws.
            versionData.GetType().GetField("versionBuildDate", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(versionData, buildDate);
        }
    }
}
