/*
 * Checks the chart data layer with in-memory input and no server. HolyskyDataManagers folds
 * history bars and live ticks into bars of several periods and pages for older history.
 * TimeChartControl buckets ticks into one point per minute inside TimeSections.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HolyskyChart;
using StockChart.Comm;
using StockChart.Data;
using StockChart.Finance;
using Xunit;

namespace MemberClient.Tests
{
    public class ChartTests
    {
        /// <summary>
        /// Builds a history bar for contract "7". kt holds the period as the character value of its
        /// enKQuoteDataType member.
        /// </summary>
        private static KQuote Bar(enKQuoteDataType type, string qt, double o, double h, double l, double c)
        {
            return new KQuote { id = "7", kt = ((char)type).ToString(), qt = qt, o = o, h = h, l = l, c = c, v = 10 };
        }

        /// <summary>
        /// The tick's h and l (999, 1) sit far outside every test price. So the asserted bar high
        /// and low of 106 and 101 can only come from n.
        /// </summary>
        private static TQuote Tick(string qt, double n)
        {
            return new TQuote { id = "7", qt = qt, n = n, h = 999, l = 1 };
        }

        // History (10112 reply) and live ticks make the 30-minute bars; a tick past the last bar opens the next one.
        [Fact]
        public void KLine_merges_history_and_ticks_across_a_cycle_boundary()
        {
            var managers = new HolyskyDataManagers(1000, "7", "AU", DataCycle.Parse("MINUTE30"));
            managers.UpdateHisQuote(new List<KQuote> {
                Bar(enKQuoteDataType.MINUTE30, "2026-12-11 09:30:00", 100, 104, 99, 103),
                Bar(enKQuoteDataType.MINUTE30, "2026-12-11 10:00:00", 103, 105, 102, 104),
            });
            // Worked trace: the 10:00 bar (o103 h105 l102 c104) takes 106 as its high, then 101 as
            // its low and close. The 10:30:02 tick lies past that bar and opens one stamped
            // 10:30:00, with all four prices 102.
            managers.UpdateTickQuote(Tick("2026-12-11 10:12:31", 106));
            managers.UpdateTickQuote(Tick("2026-12-11 10:29:59", 101));
            managers.UpdateTickQuote(Tick("2026-12-11 10:30:02", 102));

            KQuote[] bars = managers.CurrentDataManager.GetKQuotes();
            Assert.Equal(3, bars.Length);
            KQuote ten = bars[1];
            Assert.Equal(new[] { 103.0, 106, 101, 101 }, new[] { ten.o, ten.h, ten.l, ten.c });
            Assert.Equal("2026-12-11 10:30:00", bars[2].qt);
            Assert.Equal(new[] { 102.0, 102, 102, 102 }, new[] { bars[2].o, bars[2].h, bars[2].l, bars[2].c });
            // the same ticks feed the other periods: one daily bar
            Assert.Equal(102, managers[enKQuoteDataType.DAY].GetKQuotes()[0].c);
        }

        // Paging: older bars are asked for from the oldest one until a reply brings nothing older.
        [Fact]
        public void IsNeedGetHisKQuote_asks_from_the_oldest_bar_until_history_ends()
        {
            var managers = new HolyskyDataManagers(1000, "7", "AU", DataCycle.Parse("MINUTE30"));
            managers.UpdateHisQuote(new List<KQuote> {
                Bar(enKQuoteDataType.MINUTE30, "2026-12-11 10:00:00", 1, 1, 1, 1),
                Bar(enKQuoteDataType.MINUTE30, "2026-12-11 10:30:00", 1, 1, 1, 1),
            });
            HolyskyDataManager manager = managers[enKQuoteDataType.MINUTE30];
            Assert.Equal("2026-12-11 10:00:00", manager.IsNeedGetHisKQuote().qt);

            // the server has nothing older: it answers with the anchor bar only
            managers.UpdateHisQuote(new List<KQuote> { Bar(enKQuoteDataType.MINUTE30, "2026-12-11 10:00:00", 1, 1, 1, 1) });
            // A reply holding only the anchor bar again means nothing older exists, so paging
            // stops with null. The repeated bar is not added twice, so Count stays 2.
            Assert.Null(manager.IsNeedGetHisKQuote());
            Assert.Equal(2, manager.Count);
        }

        // The time-share chart keeps one point per minute (last price, summed volume) inside the sessions.
        [Fact]
        public void TimeChart_buckets_points_per_minute_over_the_sessions()
        {
            var sections = new TimeSections();
            sections.Add(new TimeSection { StartTime = new DateTime(2026, 12, 11, 9, 0, 0), EndTime = new DateTime(2026, 12, 11, 11, 30, 0) });
            sections.Add(new TimeSection { StartTime = new DateTime(2026, 12, 11, 13, 30, 0), EndTime = new DateTime(2026, 12, 11, 15, 0, 0) });
            var chart = new TimeChartControl();
            chart.InitParam(new SymbolInfo { m_iPriceDigits = 2 }, new Padding(55, 20, 55, 20), 100m);
            chart.TimeControlBaseParams.TimeSections = sections;
            // Within the 13:31 minute the later tick sets the price (99 at :40 over 101 at :05)
            // and volumes add up, 2 + 3 = 5. The 13:32:00 tick starts a second point.
            chart.AddQuotes(new List<DataPakcet> {
                new DataPakcet { c = 101, qt = new DateTime(2026, 12, 11, 13, 31, 5).ToOADate(), v = 2 },
                new DataPakcet { c = 99, qt = new DateTime(2026, 12, 11, 13, 31, 40).ToOADate(), v = 3 },
                new DataPakcet { c = 98, qt = new DateTime(2026, 12, 11, 13, 32, 0).ToOADate(), v = 0 },
            });

            List<DataPakcet> points = chart.DataSourceProvider.GetSortedPoints();
            Assert.Equal(2, points.Count);
            Assert.Equal(99, points[0].c);
            Assert.Equal(5, points[0].v);
            Assert.Equal(101m, chart.DataSourceProvider.HighPrice);
            Assert.Equal(98m, chart.DataSourceProvider.LowPrice);
            double minutes;
            Assert.True(sections.ValidateTimeInTimeSection(DateTime.FromOADate(points[0].qt), out minutes));
            // Only session time counts: 9:00 to 11:30 gives 150 minutes, plus one into the
            // afternoon session, for 151. At 12:00, the lunch break, the time falls in no section.
            Assert.Equal(151, minutes, 6);
            Assert.False(sections.ValidateTimeInTimeSection(new DateTime(2026, 12, 11, 12, 0, 0), out minutes));
        }
    }
}
