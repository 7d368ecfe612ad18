/*
 * Reads trades, ledger bills, client groups, accounts and turnover from the database behind the
 * ORION connection string, and returns each as a typed list. Filters are written as @p
 * placeholders whose number is the value's index in the values list, so a placeholder is always
 * named from values.Count just before its value is appended. OrionRows binds those values in list
 * order and copies each returned column onto the property of the same name. Day filters are
 * half-open ranges from the day's start to the next day's start. A bad date or any query error
 * gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Boss.Service.Model.Entities;

namespace Boss.Service
{
    public partial class NSEBossServices
    {
        public List<ORIONTrades> ORIONTrades(string AccountID, string Symbol, string FromDate, string ToDate, bool BUY, bool SELL, bool FNO, bool CD, bool CM, bool COMM)
        {
            DateTime from, to;
            // A FromDate or ToDate that fails to parse returns an empty list without querying.
            if (!TryParseDate(FromDate, out from) || !TryParseDate(ToDate, out to))
            {
                return new List<ORIONTrades>();
            }
            // The upper bound is the day after ToDate, used with "<", so trades made on ToDate
            // itself are included.
            var values = new List<object> { AccountID, from.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), to.AddDays(1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) };
            string sql = "SELECT * FROM TRADES WHERE ACCOUNTID = @p0 AND TRADEDATE >= @p1 AND TRADEDATE < @p2";
            if (!string.IsNullOrEmpty(Symbol))
            {
                // The values list holds exactly three entries here, so @p3 is its next index.
                sql += " AND SYMBOL = @p3";
                values.Add(Symbol);
            }
            // OrionIn continues the numbering from values.Count. With a symbol, BUY, SELL and FNO
            // set, the placeholders are @p4 and @p5 for BUYSELL and @p6 for SEG_ID.
            sql += OrionIn(values, "BUYSELL", new Dictionary<string, bool> { { "B", BUY }, { "S", SELL } })
                + OrionIn(values, "SEG_ID", new Dictionary<string, bool> { { "FNO", FNO }, { "CD", CD }, { "CM", CM }, { "COMM", COMM } })
                + " ORDER BY TRADEDATE, TRADETIME";
            return OrionRows<ORIONTrades>(sql, values.ToArray());
        }

        public List<ORIONLedgerBill> ORIONLedgerBill(string SettlementNo, string SettlementType, string Segment, string Exchange, string VoucherDate, string AccountID, string VoucherType)
        {
            var values = new List<object>();
            var filters = new List<string>();
            var columns = new Dictionary<string, string>
            {
                { "SETT_NO", SettlementNo }, { "SETT_TYPE", SettlementType }, { "SEG_ID", Segment },
                { "EX_ID", Exchange }, { "ACCOUNTID", AccountID }, { "BILLTYPE", VoucherType }
            };
            // An empty argument drops its filter. With every argument empty, the whole LEDGER_BILL
            // table is returned.
            foreach (var column in columns.Where(c => !string.IsNullOrEmpty(c.Value)))
            {
                filters.Add(column.Key + " = @p" + values.Count);
                values.Add(column.Value);
            }
            if (!string.IsNullOrEmpty(VoucherDate))
            {
                DateTime date;
                // A voucher date that does not parse returns an empty list, and the other filters
                // are not applied alone.
                if (!TryParseDate(VoucherDate, out date))
                {
                    return new List<ORIONLedgerBill>();
                }
                filters.Add("TRADEDATE >= @p" + values.Count + " AND TRADEDATE < @p" + (values.Count + 1));
                values.Add(date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                values.Add(date.AddDays(1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            }
            string where = filters.Count == 0 ? "" : " WHERE " + string.Join(" AND ", filters);
            return OrionRows<ORIONLedgerBill>("SELECT * FROM LEDGER_BILL" + where, values.ToArray());
        }

        public List<ORIONClientGroup> ORIONClientGroup()
        {
            return OrionRows<ORIONClientGroup>("SELECT * FROM CLIENT_GROUP");
        }

        public List<ORIONAccountMaster> ORIONAccountMaster()
        {
            return OrionRows<ORIONAccountMaster>("SELECT * FROM ACCOUNT_MASTER");
        }

        public List<ORIONAccountMasterForIPO> ORIONAccountMasterForIPO()
        {
            // The aliases give the columns the exact names of ORIONAccountMasterForIPO's
            // properties, which OrionRows needs to map them.
            return OrionRows<ORIONAccountMasterForIPO>("SELECT AccountID AS ACCOUNTID, AccountName AS ACCOUNTNAME, BOID, PANNo AS PANNO FROM ACCOUNT_MASTER");
        }

        public List<ORIONTurnOver> ORIONTurnOver()
        {
            return OrionRows<ORIONTurnOver>("SELECT * FROM TURNOVER");
        }

        /// <summary>" AND column IN (...)" over the codes whose flag is set, each a parameter.</summary>
        private static string OrionIn(List<object> values, string column, Dictionary<string, bool> flags)
        {
            var names = new List<string>();
            foreach (var flag in flags.Where(f => f.Value))
            {
                // The name is taken before the Add, so it matches the value's index. With three
                // values and only BUY set, this gives " AND BUYSELL IN (@p3)".
                names.Add("@p" + values.Count);
                values.Add(flag.Key);
            }
            return " AND " + column + " IN (" + string.Join(", ", names) + ")";
        }

        /// <summary>
        /// Runs a query on ORION (values as @p0, @p1, ...) and maps each row's columns onto the
        /// properties of the same name; an error answers an empty list.
        /// </summary>
        private static List<T> OrionRows<T>(string sql, params object[] values) where T : new()
        {
            var rows = new List<T>();
            try
            {
                ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["ORION"];
                // The provider factory is chosen from the connection string's ProviderName, so the
                // database engine comes from configuration.
                DbProviderFactory factory = DbProviderFactories.GetFactory(setting.ProviderName);
                using (DbConnection connection = factory.CreateConnection())
                using (DbCommand command = connection.CreateCommand())
                {
                    connection.ConnectionString = setting.ConnectionString;
                    command.CommandText = sql;
                    // Parameters are added in the order of the values array, giving @pN the Nth
                    // value.
                    for (int i = 0; i < values.Length; i++)
                    {
                        DbParameter parameter = command.CreateParameter();
                        parameter.ParameterName = "@p" + i;
                        parameter.Value = values[i];
                        command.Parameters.Add(parameter);
                    }
                    connection.Open();
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var row = new T();
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                // GetProperty matches the column name exactly, including case. A
                                // column with no such property is skipped, and a database null
                                // leaves the property at its default.
                                PropertyInfo property = typeof(T).GetProperty(reader.GetName(i));
                                if (property == null || reader.IsDBNull(i))
                                {
                                    continue;
                                }
                                object value = reader.GetValue(i);
                                property.SetValue(row, property.PropertyType == typeof(string)
                                    ? Convert.ToString(value, CultureInfo.InvariantCulture)
                                    : (object)Convert.ToDateTime(value, CultureInfo.InvariantCulture));
                            }
                            rows.Add(row);
                        }
                    }
                }
                return rows;
            }
            catch (Exception ex)
            {
                Common.WriteLog(ex);
                // An error and an empty result look the same to the caller. The error is only
                // written to the log.
                return new List<T>();
            }
        }
    }
}
