using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using VALVIVIO.LORREVEX.Fwk.IOWrappers;
using Xunit;

namespace SqlServer.Tests
{
    /// <summary>Through part 009's SQLWrapper, against the SQL Server stand-in started by .ci/run.</summary>
    public class SQLWrapperTests
    {
        static SQLWrapper Ouvrir()
        {
            var sql = new SQLWrapper();
            sql.DefinirConnectionString(ConfigurationManager.ConnectionStrings["SqlServer"].ConnectionString);
            return sql;
        }

        static SqlCommand Insertion(string nom, decimal montant, bool actif)
        {
            var commande = new SqlCommand("INSERT INTO [dbo].[EssaiWrapper] ([Nom], [Montant], [Actif]) VALUES (@nom, @montant, @actif)");
            commande.Parameters.AddWithValue("@nom", nom);
            commande.Parameters.AddWithValue("@montant", montant);
            commande.Parameters.AddWithValue("@actif", actif);
            return commande;
        }

        [Fact]
        public void Ecrit_et_relit_dans_une_transaction_puis_plus_rien_apres_rollback()
        {
            using (var sql = Ouvrir())
            {
                sql.ExecuterNonQuery(new SqlCommand("IF OBJECT_ID(N'dbo.EssaiWrapper') IS NOT NULL DROP TABLE [dbo].[EssaiWrapper]"));
                sql.ExecuterNonQuery(new SqlCommand("CREATE TABLE [dbo].[EssaiWrapper] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Nom] nvarchar(50) NOT NULL, [Montant] decimal(18,2) NULL, [Actif] bit NOT NULL)"));
            }
            using (var sql = Ouvrir())
            {
                sql.CommencerTransaction();
                Assert.Equal(1, sql.ExecuterNonQuery(Insertion("Tremblay", 12.50m, true)));
                Assert.Equal(1, sql.ExecuterNonQuery(Insertion("Gagnon", 7m, false)));
                using (var lecteur = sql.ExecuterSqlCommand(new SqlCommand("SELECT Nom, [Montant] FROM EssaiWrapper WHERE [Actif] = 1 ORDER BY [Id]")))
                {
                    Assert.True(lecteur.Read());
                    Assert.Equal("Tremblay", lecteur["Nom"]);
                    Assert.Equal(12.50m, lecteur.GetDecimal(1));
                    Assert.False(lecteur.Read());
                }
                Assert.Equal(2, (int)sql.ExecuterScalar(new SqlCommand("SELECT COUNT(*) FROM [dbo].[EssaiWrapper]")));
                sql.RollBackTransaction();
            }
            using (var sql = Ouvrir())
                Assert.Equal(0, (int)sql.ExecuterScalar(new SqlCommand("SELECT COUNT(*) FROM [dbo].[EssaiWrapper]")));
        }

        [Fact]
        public void Table_absente_leve_l_erreur_208_et_la_transaction_continue()
        {
            using (var sql = Ouvrir())
            {
                sql.ExecuterNonQuery(new SqlCommand("IF OBJECT_ID(N'dbo.EssaiErreur') IS NULL CREATE TABLE [dbo].[EssaiErreur] ([Nom] nvarchar(50) NOT NULL)"));
                sql.CommencerTransaction();
                sql.ExecuterNonQuery(new SqlCommand("DELETE [dbo].[EssaiErreur]"));
                var erreur = Assert.Throws<SqlException>(() => sql.ExecuterScalar(new SqlCommand("SELECT * FROM [dbo].[TableAbsente]")));
                Assert.Equal(208, erreur.Number);
                var insertion = new SqlCommand("INSERT [dbo].[EssaiErreur] ([Nom]) VALUES (@nom)");
                insertion.Parameters.AddWithValue("@nom", "Roy");
                sql.ExecuterNonQuery(insertion);
                sql.TerminerTransaction();
            }
            using (var sql = Ouvrir())
                Assert.Equal("Roy", sql.ExecuterScalar(new SqlCommand("SELECT TOP (1) [Nom] FROM [dbo].[EssaiErreur]")));
        }

        /// <summary>SUM is of its argument's type, as in SQL Server (an int sum is read with GetInt32),
        /// and a bit plus 0 is an int: the statistics queries count their flags so.</summary>
        [Fact]
        public void Somme_d_entiers_et_de_bits_plus_zero_se_lit_en_int()
        {
            using (var sql = Ouvrir())
            {
                sql.ExecuterNonQuery(new SqlCommand("IF OBJECT_ID(N'dbo.EssaiSomme') IS NOT NULL DROP TABLE [dbo].[EssaiSomme]"));
                sql.ExecuterNonQuery(new SqlCommand("CREATE TABLE [dbo].[EssaiSomme] ([Nombre] int NOT NULL, [Actif] bit NOT NULL)"));
                foreach (var (nombre, actif) in new[] { (2, true), (3, false) })
                {
                    var insertion = new SqlCommand("INSERT INTO [dbo].[EssaiSomme] ([Nombre], [Actif]) VALUES (@nombre, @actif)");
                    insertion.Parameters.AddWithValue("@nombre", nombre);
                    insertion.Parameters.AddWithValue("@actif", actif);
                    sql.ExecuterNonQuery(insertion);
                }
                using (var lecteur = sql.ExecuterSqlCommand(new SqlCommand("SELECT SUM([Nombre]), SUM([Actif] + 0) FROM [dbo].[EssaiSomme]")))
                {
                    Assert.True(lecteur.Read());
                    Assert.Equal(5, lecteur.GetInt32(0));
                    Assert.Equal(1, lecteur.GetInt32(1));
                }
            }
        }

        /// <summary>A datetime parameter keeps its time of day (sent in 300ths of a second): the statistics'
        /// period ends at 23:59:59 and takes the illustrations saved that day.</summary>
        [Fact]
        public void Date_et_heure_en_parametre_garde_son_heure()
        {
            using (var sql = Ouvrir())
            {
                var lecture = new SqlCommand("SELECT @fin");
                lecture.Parameters.AddWithValue("@fin", new DateTime(2001, 3, 31, 23, 59, 59));
                Assert.Equal(new DateTime(2001, 3, 31, 23, 59, 59), sql.ExecuterScalar(lecture));
            }
        }

        /// <summary>A tinyint column holds 0 to 255 and is read with GetByte (EF reads a byte enum so), a
        /// smallint beside it with GetInt16, a CAST to tinyint with GetByte; 256 overflows (error 220).</summary>
        [Fact]
        public void Tinyint_se_lit_en_octet_de_0_a_255()
        {
            using (var sql = Ouvrir())
            {
                sql.ExecuterNonQuery(new SqlCommand("IF OBJECT_ID(N'dbo.EssaiOctet') IS NOT NULL DROP TABLE [dbo].[EssaiOctet]"));
                sql.ExecuterNonQuery(new SqlCommand("CREATE TABLE [dbo].[EssaiOctet] ([Octet] tinyint NOT NULL, [Court] smallint NOT NULL)"));
                var insertion = new SqlCommand("INSERT INTO [dbo].[EssaiOctet] ([Octet], [Court]) VALUES (@octet, 300)");
                insertion.Parameters.Add("@octet", SqlDbType.TinyInt).Value = (byte)255;
                sql.ExecuterNonQuery(insertion);
                using (var lecteur = sql.ExecuterSqlCommand(new SqlCommand("SELECT [Octet], [Court], CAST(7 AS tinyint) FROM [dbo].[EssaiOctet]")))
                {
                    Assert.True(lecteur.Read());
                    Assert.Equal(255, lecteur.GetByte(0));
                    Assert.Equal(300, lecteur.GetInt16(1));
                    Assert.Equal(7, lecteur.GetByte(2));
                }
                Assert.Equal(220, Assert.Throws<SqlException>(() => sql.ExecuterNonQuery(new SqlCommand("INSERT INTO [dbo].[EssaiOctet] ([Octet], [Court]) VALUES (256, 0)"))).Number);
            }
        }
    }
}
