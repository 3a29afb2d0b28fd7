// Stand-in for the X.PagedList package (not served by any registry here): one page of rows with
// the paging figures of the whole list. Only the members the portal and the pager read.
using System.Collections;

namespace X.PagedList
{
    public interface IPagedList
    {
        int PageCount { get; }
        int PageNumber { get; }
        bool HasPreviousPage { get; }
        bool HasNextPage { get; }
    }

    public interface IPagedList<out T> : IPagedList, IEnumerable<T>
    {
    }

    public class StaticPagedList<T> : IPagedList<T>
    {
        private readonly List<T> rows;

        public StaticPagedList(IEnumerable<T> subset, int pageNumber, int pageSize, int totalItemCount)
        {
            rows = subset?.ToList() ?? new List<T>();
            PageNumber = pageNumber;
            PageCount = pageSize > 0 ? (int)Math.Ceiling(totalItemCount / (double)pageSize) : 0;
        }

        public int PageCount { get; }
        public int PageNumber { get; }
        public bool HasPreviousPage => PageNumber > 1;
        public bool HasNextPage => PageNumber < PageCount;

        public IEnumerator<T> GetEnumerator() => rows.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
