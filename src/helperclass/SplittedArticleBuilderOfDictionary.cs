using System.Collections.Generic;

namespace de.welrotix.ShopConnector.helperclass
{
    /// <summary>
    /// Groups the values of a dictionary into batches. The batch size is read from the general
    /// config key "PackageSplittingAmount".
    /// </summary>
    public class SplittedArticleBuilder<K, T>
    {
        /// <summary>
        /// The keys are dropped. Batches follow the dictionary's enumeration order. With 5 entries
        /// and a size of 2 the result is [2, 2, 1]. With 4 entries it is [2, 2].
        /// </summary>
        public List<List<T>> SplitDictionary(Dictionary<K, T> dic)
        {
            // A value of 0 makes the modulo throw a DivideByZeroException on the first entry.
            int splitVal = ConfigFileReader.getValueFromGenerellConfig_Int("PackageSplittingAmount");

            List<List<T>> split = new List<List<T>>();

            int j = 0;
            List<T> subSplit = new List<T>();
            foreach (KeyValuePair<K, T> kvp in dic)
            {

                subSplit.Add(kvp.Value);
                j++;
                if (j % splitVal == 0)
                {
                    split.Add(subSplit);
                    j = 0;
                    subSplit = new List<T>();
                }
            }
            // Adds the remainder, if any. An empty dictionary therefore yields an empty outer list.
            if (subSplit.Count > 0)
            {
                split.Add(subSplit);
            }
            return split;
        }

    }
}
