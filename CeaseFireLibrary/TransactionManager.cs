using System.Collections.Generic;
using System.Data;
using System.Linq;
using MySqlConnector;

namespace CeaseFireLibrary
{
    /// <summary>
    /// Writes one row of a table: a new row comes from CreateDataRow, and Update and Delete find
    /// the stored row by the table's primary key.
    /// </summary>
    public static class TransactionManager
    {
        public static DataRow CreateDataRow(string table)
        {
            // LIMIT 0 reads the columns without any rows. AddWithKey also loads the primary key,
            // which Update and Delete read from PrimaryKey[0].
            DataTable schema = new DataTable(table);
            using (MySqlConnection connection = Database.Open())
            using (MySqlDataAdapter adapter = new MySqlDataAdapter("SELECT * FROM `" + table + "` LIMIT 0", connection))
            {
                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                adapter.FillSchema(schema, SchemaType.Source);
            }
            // The row is detached from the schema table. Setting a column the table lacks throws.
            return schema.NewRow();
        }

        public static void Save(DataRow row, string table)
        {
            // Every column is written, including ones the caller never set, with whatever value
            // the new row holds.
            List<DataColumn> columns = row.Table.Columns.Cast<DataColumn>().ToList();
            string names = string.Join(", ", columns.Select(c => "`" + c.ColumnName + "`"));
            // Names and placeholders line up by index. For three columns A, B and C this gives
            // (`A`, `B`, `C`) VALUES (@p0, @p1, @p2).
            string values = string.Join(", ", columns.Select((c, i) => "@p" + i));
            Database.Execute("INSERT INTO `" + table + "` (" + names + ") VALUES (" + values + ")",
                columns.Select(c => row[c]).ToArray());
        }

        public static void Update(DataRow row, string table)
        {
            // Only the first key column is used. A table without a primary key throws here.
            DataColumn key = row.Table.PrimaryKey[0];
            List<DataColumn> columns = row.Table.Columns.Cast<DataColumn>().Where(c => c != key).ToList();
            // For non-key columns A and B with key K this gives SET `A` = @p0, `B` = @p1 WHERE `K`
            // = @p2. The key value is passed last to match.
            string assignments = string.Join(", ", columns.Select((c, i) => "`" + c.ColumnName + "` = @p" + i));
            Database.Execute("UPDATE `" + table + "` SET " + assignments + " WHERE `" + key.ColumnName + "` = @p" + columns.Count,
                columns.Select(c => row[c]).Concat(new[] { row[key] }).ToArray());
        }

        public static bool Delete(DataRow row, string table)
        {
            DataColumn key = row.Table.PrimaryKey[0];
            // True when at least one row was removed; false when no row had that key.
            return Database.Execute("DELETE FROM `" + table + "` WHERE `" + key.ColumnName + "` = @p0", row[key]) > 0;
        }
    }
}
