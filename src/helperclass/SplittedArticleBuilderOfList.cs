/*
 * Cuts a sequence into consecutive chunks in the original order, with the chunk size read from the
 * general config on every call; only the last chunk can be shorter, and empty input gives no
 * chunks.
 */
using System.Collections.Generic;
using System.Linq;

namespace de.welrotix.ShopConnector.helperclass
{

    public class SplittedArticleBuilder<T>
    {
        private List<List<T>> SplitList(List<T> list)
        {
            int nSize = ConfigFileReader.getValueFromGenerellConfig_Int("PackageSplittingAmount");
            var returnList = new List<List<T>>();
            int counter = 0;
            while (counter < list.Count)
            {
                // Takes the remainder once fewer than nSize items are left, e.g. 7 items with size
                // 3 give chunks of 3, 3 and 1.
                int number = list.Count - counter > nSize ? nSize : list.Count - counter;
                returnList.Add(list.GetRange(counter, number));
                counter += nSize;
            }
            return returnList;
        }

        public List<List<T>> SplitArray(IEnumerable<T> array)
        {
            return SplitList(array.ToList());
        }
    }
}
