namespace FendeVan.Core.Models
{
    /// <summary>
    /// The rows of one case taken together (portfolio, agent, policies, insureds, coverages,
    /// transactions, reports, documents...), so that they are serialized as one piece, each part in
    /// the order given.
    /// </summary>
    public class Transaction<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12>
    {
        public Transaction(
            T1 item1,
            T2 item2,
            T3 item3,
            T4 item4,
            T5 item5,
            T6 item6,
            T7 item7,
            T8 item8,
            T9 item9,
            T10 item10,
            T11 item11,
            T12 item12)
        {
            Item1 = item1;
            Item2 = item2;
            Item3 = item3;
            Item4 = item4;
            Item5 = item5;
            Item6 = item6;
            Item7 = item7;
            Item8 = item8;
            Item9 = item9;
            Item10 = item10;
            Item11 = item11;
            Item12 = item12;
        }

        public T1 Item1 { get; }

        public T2 Item2 { get; }

        public T3 Item3 { get; }

        public T4 Item4 { get; }

        public T5 Item5 { get; }

        public T6 Item6 { get; }

        public T7 Item7 { get; }

        public T8 Item8 { get; }

        public T9 Item9 { get; }

        public T10 Item10 { get; }

        public T11 Item11 { get; }

        public T12 Item12 { get; }
    }
}
