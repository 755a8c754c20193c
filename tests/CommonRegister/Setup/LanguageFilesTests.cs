/*
 * Reads the two embedded language XML files from SR's assembly with the same element-by-element
 * loop the library uses, then compares them with the keys the library looks up. The key set comes
 * from regular expressions run over every .cs and .xaml file under CommonRegister/src, plus SR's
 * constants. Keys that are defined or written at run time are then removed from it. The source
 * folder is found by walking up from the test output folder, so the tests need the source tree on
 * disk above it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using CommonRegister.HelpersInternal;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The embedded language files against the keys CommonRegister looks up. ResourceDictionaryHelper
    /// itself needs WPF, so the files are read here the way its loader reads them.
    /// </summary>
    public class LanguageFilesTests
    {
        [Fact]
        public void EveryKeyTheLibraryLooksUp_IsInDefaultAndChinese()
        {
            var keys = LookedUpKeys();
            // These two known keys prove the scan found sources at all, so an empty key set cannot
            // pass.
            Assert.Contains("NoDataTip", keys);
            Assert.Contains("ExpiredTimeTipReset", keys);
            foreach (var file in new[] { "Language.default.xml", "Language.zh.zh.xml" })
            {
                var strings = Load(file);
                var missing = keys.Where(k => !strings.ContainsKey(k)).ToList();
                Assert.True(missing.Count == 0, file + " lacks: " + string.Join(", ", missing));
            }
        }

        [Fact]
        public void DefaultAndChinese_SameKeysAndPlaceholders_NoEntrySkipped()
        {
            var en = Load("Language.default.xml");
            var zh = Load("Language.zh.zh.xml");
            Assert.Equal(en.Keys.OrderBy(k => k), zh.Keys.OrderBy(k => k));
            foreach (var k in en.Keys)
                Assert.True(Placeholders(en[k]) == Placeholders(zh[k]), "placeholders differ: " + k);
            // The loader's loop skips an element that directly follows another; every entry must be read.
            foreach (var file in new[] { "Language.default.xml", "Language.zh.zh.xml" })
                Assert.Equal(XDocument.Load(Stream(file)).Descendants("string").Count(), Load(file).Count);
        }

        static string Placeholders(string s) =>
            string.Join(",", Regex.Matches(s, @"\{\d+\}").Cast<Match>().Select(m => m.Value).Distinct().OrderBy(v => v));

        static Stream Stream(string name)
        {
            // Resource names are matched exactly, so the files must be embedded under these bare
            // names.
            var s = typeof(SR).Assembly.GetManifestResourceStream(name);
            Assert.True(s != null, "no manifest resource " + name);
            return s;
        }

        /// <summary>Same reading as ResourceDictionaryHelper.LoadXmlLanguageResource.</summary>
        static Dictionary<string, string> Load(string name)
        {
            var res = new Dictionary<string, string>();
            using (var r = XmlReader.Create(Stream(name)))
                while (r.Read())
                    if (XmlNodeType.Element == r.NodeType && r.Name.Equals("string"))
                        res[r.GetAttribute("name")] = r.ReadElementString().Trim();
            return res;
        }

        /// <summary>
        /// Literal keys passed to GetResource/TryFindResource and used by Dynamic/StaticResource in
        /// the library's sources, plus SR's keys; less keys XAML defines (x:Key) or code writes.
        /// </summary>
        static HashSet<string> LookedUpKeys()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Climbs parent folders until CommonRegister/src exists; if none has it, Parent
            // becomes null above the root and the loop throws.
            while (!Directory.Exists(Path.Combine(dir.FullName, "CommonRegister", "src")))
                dir = dir.Parent;
            var files = Directory.GetFiles(Path.Combine(dir.FullName, "CommonRegister", "src"), "*.*", SearchOption.AllDirectories)
                .Where(f => f.EndsWith(".cs") || f.EndsWith(".xaml")).Select(File.ReadAllText).ToList();
            Func<string, IEnumerable<string>> all = pattern =>
                files.SelectMany(t => Regex.Matches(t, pattern).Cast<Match>().Select(m => m.Groups[1].Value));

            // Only literal first arguments are matched; keys built at run time are not seen.
            var keys = new HashSet<string>(all(@"(?:GetResource|TryFindResource)\(""([^""]+)"""));
            keys.UnionWith(all(@"\{(?:Dynamic|Static)Resource\s+([\w.]+)"));
            // Each private static field of SR is read as a compile-time constant, so each must be
            // a const string or the read throws.
            keys.UnionWith(typeof(SR).GetFields(BindingFlags.Static | BindingFlags.NonPublic).Select(f => (string)f.GetRawConstantValue()));
            // Keys that XAML defines itself, or that code sets or changes, need no language entry
            // and are taken out.
            keys.ExceptWith(all(@"x:Key=""([^""]+)"""));
            keys.ExceptWith(all(@"(?:SetResource|ChangeResource)\(@?""([^""]+)"""));
            // The [^=] keeps a comparison such as == from counting, so only an assignment removes
            // a key.
            keys.ExceptWith(all(@"Resources\[""([^""]+)""\]\s*=[^=]"));
            return keys;
        }
    }
}
