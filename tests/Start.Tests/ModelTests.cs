using System;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Text.RegularExpressions;
using Xunit;

namespace Start.Tests
{
    public class ModelTests
    {
        // Mono has no WPF, and EF reads every type of Start.exe: empty base classes for its
        // windows let the assembly's types load. Where WPF exists this handler is never asked.
        static ModelTests()
        {
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                var name = new AssemblyName(e.Name).Name;
                if (name != "PresentationFramework") return null;
                var wpf = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName(name), AssemblyBuilderAccess.Run);
                var module = wpf.DefineDynamicModule(name);
                foreach (var type in new[] { "System.Windows.Application", "System.Windows.Window", "System.Windows.Controls.TextBox" })
                    module.DefineType(type, TypeAttributes.Public).CreateType();
                return wpf;
            };
        }

        // The SQL that EF builds from Start's embedded model for the queries of
        // Setting.LoadFromDatabase must read each set from the dbo table of its name, every column
        // under its property name, as database/DB_VELVALIN.sql declares them. No database is
        // reached: ToString() only translates.
        [Fact]
        public void SettingQueriesReadTheSchemaTables()
        {
            Database.SetInitializer<DB_VELVALINEntities>(null);
            using (var db = new DB_VELVALINEntities())
            {
                Check(db.TB_DEVICE.Where(d => d.sDevice == "K1").Take(1));
                Check(db.TB_DEVICE_GROUP_MATCH.Where(g => g.iDeviceID == 1).Take(1));
                Check(db.TB_GROUP.Where(g => g.iID == 1).Take(1));
                Check(db.TB_DEVICE_LANGUAGES.Where(l => l.iDeviceID == 1));
                Check(db.TB_BIOMETRIC_COUNTRIES.Where(b => b.iDeviceID == 1));
                Check(db.TB_BIOMETRIC_DOCUMENTS.Where(d => d.iDeviceID == 1));
                Check(db.TB_COUNTRIES.Where(d => d.Id != 0));
                // Every other set of the context is in the model too, under its table's name.
                foreach (var set in typeof(DB_VELVALINEntities).GetProperties().Where(p => p.PropertyType.IsGenericType))
                    Assert.Contains("FROM [dbo].[" + set.Name + "] AS [Extent1]", set.GetValue(db).ToString());
            }
        }

        static void Check<T>(IQueryable<T> query)
        {
            string sql = query.ToString();
            string table = Regex.Match(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB_VELVALIN.sql")),
                @"CREATE TABLE " + typeof(T).Name + @" \((.*?)\n\);", RegexOptions.Singleline).Groups[1].Value;
            Assert.Contains("FROM [dbo].[" + typeof(T).Name + "] AS [Extent1]", sql);
            foreach (var p in typeof(T).GetProperties().Where(p => !p.GetGetMethod().IsVirtual))
            {
                Assert.Contains("[Extent1].[" + p.Name + "]", sql);
                Assert.Matches(@"\n\s+\[?" + p.Name + @"\]? \w+", table);
            }
        }
    }
}
