namespace CYRODOR.OHMS.Domain.Entities
{
    /// <summary>
    /// Paging figures of one page of a list; the API sends them as JSON in the X-Pagination header.
    /// </summary>
    public class PagingInfo
    {
        public PagingInfo(int totalCount, int pageSize, int currentPage, int totalPages, string previousPageLink, string nextPageLink)
        {
            TotalCount = totalCount;
            PageSize = pageSize;
            CurrentPage = currentPage;
            TotalPages = totalPages;
            PreviousPageLink = previousPageLink;
            NextPageLink = nextPageLink;
        }

        public int TotalCount { get; set; }
        public int PageSize { get; set; }
        public int CurrentPage { get; set; }
        public int TotalPages { get; set; }
        public string PreviousPageLink { get; set; }
        public string NextPageLink { get; set; }
    }
}
