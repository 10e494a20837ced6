/*
 * Cuts a sequence into consecutive chunks of a fixed size, keeping the original order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace de.welrotix.ShopConnector.helperclass
{
    public class Splitter<T>
    {
        public IEnumerable<IEnumerable<T>> Split(IEnumerable<T> list, int splitSize)
        {
            // Each item is grouped by its index divided by splitSize: 5 items with size 2 give
            // chunks [0,1], [2,3], [4]. A size of 0 throws DivideByZeroException. The result is
            // fully built into lists before it is returned.
            return list.Select((x, i) => new { Index = i, Value = x})
                .GroupBy(x=> x.Index / splitSize)
                .Select(x => x.Select(v => v.Value).ToList()).ToList();
        }
    }
}
