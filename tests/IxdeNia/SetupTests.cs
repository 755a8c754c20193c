/*
 * Covers set-up helpers that work from the program folder: the style JSON, the analytics event
 * path with its optional local log, and the machine description. The analytics test swaps
 * AidedBase.GABasePort for a recorder and sets it back to null afterwards. It creates and deletes
 * a marker file under Log to switch the local log on and off between two events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using IxdeNia.Helpers;
using IxdeNia.Helpers.Context;
using IxdeNia.Models;
using TS.Base;
using Xunit;

namespace Tests.IxdeNia
{
    /// <summary>Set-up: the style file, the analytics reports and the machine description.</summary>
    [Collection("IxdeNia")]
    public class SetupTests
    {
        [Fact]
        public void StyleFile_IsReadFromTheProgramFolder_AndAMissingOneGivesNull()
        {
            // ReadJson looks the name up in the program folder, so StyleResource.json must be
            // copied to the test output.
            var style = AidedBase.ReadJson<StyleResource>("StyleResource.json");

            Assert.Equal("Peldabex", style.Common.product_name);
            Assert.Equal(8, style.EmbeddedPurchases.WinCornerRadius);
            Assert.Equal("true", style.EmbeddedPurchases.ComboCheckedStye);
            // A missing file gives null instead of throwing.
            Assert.Null(AidedBase.ReadJson<StyleResource>("NoSuchStyle.json"));
        }

        [Fact]
        public void GaEvents_GoToTheHost_AndToTheLocalLogOnlyWhileTheMarkerExists()
        {
            var baseDir = AppDomain.CurrentDomain.BaseDirectory;
            var marker = Path.Combine(baseDir, "Log", "LogReportDis");
            var log = Path.Combine(baseDir, "GALog\\", "GALOG.txt");
            var host = new GaRecorder();
            AidedBase.GABasePort = host;
            Directory.CreateDirectory(Path.GetDirectoryName(marker));
            // The code creates BaseDirectory + "GALog\\", which relies on the trailing separator Windows
            // gives BaseDirectory; the Mono test host gives none, so the folder is made here.
            Directory.CreateDirectory(Path.GetDirectoryName(log));
            // Old log text is removed so the checks below see only this run's lines.
            File.Delete(log);
            File.WriteAllText(marker, "");
            try
            {
                GAHelpers.GACloseBuyDialog("marker-on");
                // The marker is deleted between the two events, so only the first reaches the
                // local log.
                File.Delete(marker);
                GAHelpers.GACloseBuyDialog("marker-off");
            }
            finally
            {
                // Deleted again in finally in case a call threw while it still existed.
                File.Delete(marker);
                AidedBase.GABasePort = null;
            }

            // Both events reach the host whether or not the marker exists.
            Assert.Equal(new[] { "购买弹框|购买弹框关闭|marker-on", "购买弹框|购买弹框关闭|marker-off" }, host.Events);
            var text = File.ReadAllText(log);
            Assert.Contains("Action:购买弹框关闭", text);
            Assert.Contains("Label:marker-on", text);
            Assert.DoesNotContain("Label:marker-off", text);
        }

        [Fact]
        public void Machine_IsDescribed()
        {
            // Only the processor-count line is checked, since the rest depends on the machine.
            Assert.Contains("Processors: " + Environment.ProcessorCount, TSChinesePurchaseBaseHelper.GetComputerInformation());
        }

        private sealed class GaRecorder : IGABase
        {
            public List<string> Events { get; } = new List<string>();

            public bool SendGAReport(int type, string transactionId, string source, string category, string action, string label, bool isEvent)
            {
                Events.Add(category + "|" + action + "|" + label);
                // Reports every send as successful.
                return true;
            }
        }
    }
}
