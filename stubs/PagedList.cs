// Stand-in for the PagedList package (not served here): one page of a query, fetched with
// Skip/Take in the database, with the page number, page count and total item count for a pager.
using System.Collections.Generic;
using System.Linq;

namespace PagedList
{
    public class PagedList<T> : List<T>
    {
        public PagedList(IQueryable<T> superset, int pageNumber, int pageSize)
        {
            TotalItemCount = superset.Count();
            PageNumber = pageNumber;
            PageCount = (TotalItemCount + pageSize - 1) / pageSize;
            if (TotalItemCount > 0)
            {
                AddRange(superset.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList());
            }
        }

        public int PageNumber { get; private set; }
        public int PageCount { get; private set; }
        public int TotalItemCount { get; private set; }
    }

    public static class PagedListExtensions
    {
        public static PagedList<T> ToPagedList<T>(this IQueryable<T> superset, int pageNumber, int pageSize)
        {
            return new PagedList<T>(superset, pageNumber, pageSize);
        }
    }
}
