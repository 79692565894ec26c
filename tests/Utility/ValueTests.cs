/*
 * Covers the value helpers: assembly attributes, culture-aware conversion and parsing, decimal
 * rounding, regression and aggregates, bounded random values, HSL colour editing, colour
 * conversion and tone correction, and the SelriniaCapsular holder. Expected values are stated
 * outright, so the comments trace how those numbers arise from the inputs.
 */
using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.Linq;
using Ixvilix.Construction.Systems.Utility;
using Ixvilix.Construction.Tests.Shared;
using Microsoft.CSharp;
using Xunit;

namespace Ixvilix.Construction.Tests.Utility
{
    public class ValueTests
    {
        [Fact] // U1
        public void AssemblyInfo_ReadsTheEntryAssemblysAttributes()
        {
            // EntryAssembly describes the process's entry assembly, here the test executable.
            SelriniaAssemblyInfo info = SelriniaAssemblyInfo.EntryAssembly;
            Assert.Equal("Ixvilix.Construction.Tests", info.ProductName);
            Assert.Equal("Ixvilix", info.CompanyName);
            Assert.Equal("6b0c2f7e-3f1a-4c55-9a51-2d7f2b6f0c11", info.Guid);
            Assert.Equal(new Version(1, 0, 0, 0), info.FileVersion);
            Assert.Equal("Ixvilix.Construction.Tests.exe", info.FileName);
        }

        [Fact]
        public void AssemblyInfo_ReadsAnAssemblyWithoutTheAttributes()
        {
            using (var temp = new TempFolder())
            {
                // Compiles at run time a one-class assembly that declares no attributes and
                // references the utility assembly, so ExecutingAssembly can be read from inside
                // it.
                CompilerResults built = new CSharpCodeProvider().CompileAssemblyFromSource(
                    new CompilerParameters(new[] { typeof(SelriniaAssemblyInfo).Assembly.Location }, temp["plain.dll"]),
                    "public static class Plain { public static object Info() { return Ixvilix.Construction.Systems.Utility.SelriniaAssemblyInfo.ExecutingAssembly; } }");
                Assert.Empty(built.Errors);
                // The property is read inside the compiled assembly, so it describes that
                // assembly, named after its output file.
                var info = (SelriniaAssemblyInfo)built.CompiledAssembly.GetType("Plain").GetMethod("Info").Invoke(null, null);
                Assert.Equal("plain", info.AssemblyName);
                Assert.Null(info.ProductName);
                Assert.True(info.ComVisible);                        // COM's default
                // Without a file version attribute, the test expects the assembly version in its
                // place.
                Assert.Equal(info.AssemblyVersion, info.FileVersion);
            }
        }

        [Fact] // U2
        public void Convert_ChangesTypesAndFormatsInJapaneseCultures()
        {
            // For a nullable target an empty string becomes null; for a plain int, DBNull becomes
            // 0.
            Assert.Null(SelriniaConvert.ChangeType<int?>(""));
            Assert.Equal(0, SelriniaConvert.ChangeType<int>(DBNull.Value));
            Assert.Equal(1234.5m, SelriniaConvert.ChangeType<decimal>("1,234.5"));
            Assert.Equal("1,234.50", SelriniaConvert.ChangeType<string>(1234.5m, "#,0.00"));
            Assert.Equal(DBNull.Value, SelriniaConvert.ChangeDBNull(""));
            Assert.Null(SelriniaConvert.ToInt32Nullable(null));
            // The year 2000 is the twelfth year of the Heisei era, which the Japanese culture
            // prints through the gg era specifier.
            Assert.Equal("平成12年1月2日", SelriniaConvert.ToString(new DateTime(2000, 1, 2), "ggy年M月d日", SelriniaCultureInfo.CultureJP));
            Assert.Equal("2000/01/02", SelriniaConvert.ToString(new DateTime(2000, 1, 2), "yyyy/MM/dd"));
        }

        [Fact]
        public void Convert_TryParseFollowsTheTargetType()
        {
            Assert.True(SelriniaConvert.TryParse<int?>(""));      // nullable: empty means null
            Assert.False(SelriniaConvert.TryParse<int>(""));
            Assert.True(SelriniaConvert.TryParse<int>("1,000"));  // group separators allowed
            Assert.False(SelriniaConvert.TryParse<int>("1.5"));   // no fraction for integers
            Assert.True(SelriniaConvert.TryParse<DateTime>("2024/02/29"));
            Assert.False(SelriniaConvert.TryParse<DateTime>("2023/02/29"));
            Assert.False(SelriniaConvert.TryParse<Guid>("x"));    // unlisted types never parse
        }

        [Fact] // U14
        public void Math_RoundsAndRegresses()
        {
            // Raise rounds away from zero for both signs, while Truncate cuts toward zero.
            Assert.Equal(1.24m, SelriniaMath.Raise(1.231m, 2));
            Assert.Equal(-1.24m, SelriniaMath.Raise(-1.231m, 2));
            Assert.Equal(-1.23m, SelriniaMath.Truncate(-1.239m, 2));
            // Halves round away from zero, giving 2.35 and -2.35; banker's rounding would give
            // 2.34 for the first.
            Assert.Equal(2.35m, SelriniaMath.Round(2.345m, 2));
            Assert.Equal(-2.35m, SelriniaMath.Round(-2.345m, 2));
            // Negative digits round left of the point, so -2 rounds to hundreds.
            Assert.Equal(1200m, SelriniaMath.Round(1234m, -2));
            // RoundExp keeps significant digits: three of them give 0.00123 and 1230.
            Assert.Equal(0.00123m, SelriniaMath.RoundExp(0.001234m, 3));
            Assert.Equal(1230m, SelriniaMath.RoundExp(1234m, 3));
            Assert.Null(SelriniaMath.Round(null, 2));
            Assert.Equal(1024m, SelriniaMath.Pow(2m, 10));
            // A negative exponent gives the reciprocal, 1/4, and exponent 0 gives 1.
            Assert.Equal(0.25m, SelriniaMath.Pow(2m, -2));
            Assert.Equal(1m, SelriniaMath.Pow(5m, 0));
            Assert.Equal(1.5m, SelriniaMath.Sqrt(2.25m));

            // The points lie on y = 2x + 1, and the result lists slope, then intercept; rounding
            // to ten places removes any residue of the decimal arithmetic.
            decimal[] line = SelriniaMath.GetLinearRegression(new[] { new PointM(0, 1), new PointM(1, 3), new PointM(2, 5) });
            Assert.Equal(new[] { 2m, 1m }, line.Select(v => Math.Round(v, 10)));
            // y = x² + 2x + 3
            decimal[] quad = SelriniaMath.GetQuadraticRegression(Enumerable.Range(0, 4).Select(x => new PointM(x, x * x + 2 * x + 3)).ToArray());
            // Coefficients come highest power first: 1, 2, 3 for x² + 2x + 3, fitted from the
            // points at x = 0 to 3.
            Assert.Equal(new[] { 1m, 2m, 3m }, quad.Select(v => Math.Round(v, 10)));
        }

        [Fact]
        public void Math_RegressionNeedsEnoughDistinctPoints()
        {
            // A single point cannot define a line.
            Assert.Null(SelriniaMath.GetLinearRegression(new[] { new PointM(1, 1) }));
            Assert.Null(SelriniaMath.GetLinearRegression(new[] { new PointM(1, 1), new PointM(1, 2) }));   // same X
            Assert.Null(SelriniaMath.GetLinearRegression(new[] { new PointM(1, 2), new PointM(2, 2) }));   // flat
            // Two points are too few for a quadratic.
            Assert.Null(SelriniaMath.GetQuadraticRegression(new[] { new PointM(0, 1), new PointM(1, 2) }));
        }

        [Fact]
        public void Math_AggregatesSkipNulls()
        {
            decimal?[] values = { 2m, null, 4m };
            // Nulls are skipped, so the sum is 6 and the average 6 / 2 = 3, not 6 / 3.
            Assert.Equal(6m, SelriniaMath.GetSummary(values));
            Assert.Equal(3m, SelriniaMath.GetAverage(values.AsEnumerable()));
            Assert.Equal(2m, SelriniaMath.GetMinimum(values));
            Assert.Equal(4m, SelriniaMath.GetMaximum(values));
            Assert.Equal(2, SelriniaMath.GetCount(values));
            // When every value is null the sum is null rather than 0, and a null array gives a
            // null average.
            Assert.Null(SelriniaMath.GetSummary(new decimal?[] { null, null }));
            Assert.Null(SelriniaMath.GetAverage((decimal?[])null));
        }

        [Fact] // U15
        public void Random_StaysWithinTheBounds()
        {
            // Two hundred repetitions test many random draws against the same bounds.
            for (int i = 0; i < 200; i++)
            {
                Assert.InRange(SelriniaRandom.GetByBound(5m, 1m).Value, 1m, 5m);   // reversed bounds
                // The test expects values from 8 to 12, two either side of 10.
                Assert.InRange(SelriniaRandom.GetByRange(10m, 2m).Value, 8m, 12m);
                Assert.InRange(SelriniaRandom.GetFraction(2), -0.05m, 0.05m);
            }
            // Equal bounds can only give that value, and a null bound gives null.
            Assert.Equal(3m, SelriniaRandom.GetByBound(3m, 3m));
            Assert.Null(SelriniaRandom.GetByBound(null, 1m));
        }

        [Fact] // U16
        public void Color_SetsHueSaturationLightness()
        {
            var color = new SelriniaColor(Color.FromArgb(100, 255, 0, 0));
            // Setting hue 120 on pure red gives pure green at the same alpha.
            color.H = 120;
            Assert.Equal(Color.FromArgb(100, 0, 255, 0), color.Value);    // alpha kept
            color.H = 60;
            Assert.Equal(Color.FromArgb(100, 255, 255, 0), color.Value);
            // Yellow at lightness 0.5 has full channels; lightness 0.25 halves them to 127.5,
            // which becomes 128.
            color.L = 0.25f;
            Assert.Equal(Color.FromArgb(100, 128, 128, 0), color.Value);
            // With no saturation every channel equals the lightness: 0.25 × 255 = 63.75, which
            // becomes 64.
            color.S = 0;
            Assert.Equal(Color.FromArgb(100, 64, 64, 64), color.Value);
            // Hue must stay below 360.
            Assert.Throws<ArgumentOutOfRangeException>(() => color.H = 360);
        }

        [Fact]
        public void ColorConverter_ConvertsHsvAndTones()
        {
            // Hue is a fraction of a full turn, so red is 0, and 1/3 gives green below.
            Assert.Equal(new[] { 0f, 1f, 1f }, SelriniaColorConverter.ConvRGBtoHSV(Color.Red));
            float[] hsv = SelriniaColorConverter.ConvRGBtoHSV(Color.FromArgb(200, 100, 50));
            Color back = SelriniaColorConverter.ConvHSVtoRGB(hsv[0], hsv[1], hsv[2]);
            // Float rounding in the round trip may lose one unit per channel, hence the ranges.
            Assert.InRange(back.R, 199, 200);
            Assert.InRange(back.G, 99, 100);
            Assert.InRange(back.B, 49, 50);
            Assert.Equal(Color.FromArgb(255, 0, 255, 0).ToArgb(), SelriniaColorConverter.ConvHSVtoRGB(1f / 3, 1, 1).ToArgb());
            // Multiplying moves toward black and grey, screening away from them: both meet here.
            Color toned = Color.FromArgb(127, 63, 63);
            Assert.Equal(toned.ToArgb(), SelriniaColorConverter.ColorCorrectMltPly(Color.FromArgb(255, 0, 0), 0.5f, 0.5f).ToArgb());
            Assert.Equal(toned.ToArgb(), SelriniaColorConverter.ColorCorrectScreen(Color.FromArgb(0, 0, 0), 0.5f, 0.5f).ToArgb());
            // Factors above one stop at full value when multiplying, at none when screening.
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), SelriniaColorConverter.ColorCorrectMltPly(Color.FromArgb(128, 0, 0), 1f, 2f).ToArgb());
            Assert.Equal(Color.FromArgb(0, 0, 0).ToArgb(), SelriniaColorConverter.ColorCorrectScreen(Color.FromArgb(0, 0, 0), 2f, 2f).ToArgb());
        }

        [Fact] // U17
        public void Capsular_CarriesAValueBackFromTheCallee()
        {
            var box = new SelriniaCapsular<string>();
            // The callee sets Value on the holder it was handed, and the caller sees the change
            // through its own reference to the same object.
            Action<SelriniaCapsular<string>> callee = b => b.Value = "set";
            callee(box);
            Assert.Equal("set", box.Value);
        }
    }
}
