using System;

namespace CYRODOR.OHMS.Domain.Common
{
    /// <summary>
    /// Used to get the response from Service/Api/Repository
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class InnerResponse<T>
    {
        /// <summary>
        /// Empty shape for callers that set the public fields themselves; Status stays Ok (0) and
        /// Succeeded false.
        /// </summary>
        public InnerResponse()
        {

        }

        /// <summary>
        /// Set data on Sucess
        /// </summary>
        /// <param name="data"></param>
        public InnerResponse(T data)
        {
            // Any data, even null, counts as a success and is reported as Found.
            Succeeded = true;
            Data = data;
            Status = RepositoryActionStatus.Found;
        }

        /// <summary>
        /// Set data on Sucess with TotalPages and Total Records
        /// </summary>
        /// <param name="data"></param>
        public InnerResponse(T data, int totalPages, int totalRecords)
        {
            // Paging success: page and record counts are stored as given, with no check that they
            // agree.
            Succeeded = true;
            Data = data;
            Status = RepositoryActionStatus.Found;
            TotalRecords = totalRecords;
            TotalPages = totalPages;

        }

        /// <summary>
        /// construct fail response for Exception
        /// </summary>
        /// <param name="ex"></param>
        public InnerResponse(Exception ex)
        {
            // Failure keeps only the exception message and reports NotFound rather than Error, so
            // callers cannot tell a fault from a missing record by Status.
            Message = ex.Message;
            Status = RepositoryActionStatus.NotFound;
        }

        /// <summary>
        /// construct fail response for Record Not Found
        /// </summary>
        /// <param name="isRecordNotFound"></param>
        public InnerResponse(bool isRecordNotFound)
        {
            // The flag value is ignored; passing false still builds a not-found failure.
            Message = "Record not found";
            Status = RepositoryActionStatus.NotFound;
        }
        public T Data { get; set; }
        /// <summary>
        /// Settable only inside the constructors, so the status fixed at creation cannot be changed
        /// later.
        /// </summary>
        public RepositoryActionStatus Status { get; private set; }
        public bool Succeeded { get; set; }
        public string Message { get; set; }
        public int TotalRecords { get; set; }
        public int TotalPages { get; set; }

    }

    /// <summary>
    /// Same result wrapper as InnerResponse without paging counts.
    /// </summary>
    public class Response<T>
    {
        public Response()
        {

        }

        /// <summary>
        /// Set data on Sucess
        /// </summary>
        /// <param name="data"></param>
        public Response(T data)
        {
            Succeeded = true;
            Data = data;
            Status = RepositoryActionStatus.Found;
        }

        /// <summary>
        /// construct fail response for Exception
        /// </summary>
        /// <param name="ex"></param>
        public Response(Exception ex)
        {
            // Exceptions map to NotFound here too, not Error.
            Message = ex.Message;
            Status = RepositoryActionStatus.NotFound;
        }

        /// <summary>
        /// construct fail response for Record Not Found
        /// </summary>
        /// <param name="isRecordNotFound"></param>
        public Response(bool isRecordNotFound)
        {
            // The argument is ignored; any call builds a not-found failure.
            Message = "Record not found";
            Status = RepositoryActionStatus.NotFound;
        }
        public T Data { get; set; }
        public RepositoryActionStatus Status { get; private set; }
        public bool Succeeded { get; set; }
        public string Message { get; set; }

    }

    
    /// <summary>
    /// Used to get the response from Repository
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class RepositoryActionResult<T>
    {
        /// <summary>
        /// Read-only result from the repository; all values are fixed by the constructors.
        /// </summary>
        public T Entity { get; private set; }
        public RepositoryActionStatus Status { get; private set; }

        /// <summary>
        /// Stays null unless the paging constructor is used.
        /// </summary>
        public Entities.PagingInfo PageInfo { get; private set; }

        public string ExceptionMessage { get; private set; }
        /// <summary>
        /// Never assigned, so it is always 0.
        /// </summary>
        public int TotalRecordCount { get; private set; }

        /// <summary>
        /// Base constructor that the other overloads chain to, so entity and status are always set
        /// first.
        /// </summary>
        public RepositoryActionResult(T entity, RepositoryActionStatus status)
        {
            this.Entity = entity;
            this.Status = status;
        }

        /// <summary>
        /// The message is stored whatever the status, including success statuses.
        /// </summary>
        public RepositoryActionResult(T entity, RepositoryActionStatus status, string msg)
            : this(entity, status)
        {
            this.ExceptionMessage = msg;
        }

        public RepositoryActionResult(T entity, RepositoryActionStatus status, Entities.PagingInfo pageInfo)
            : this(entity, status)
        {
            this.PageInfo = pageInfo;
        }
    }

    /// <summary>
    /// Ok is 0 and is the default when a status is never assigned; later members count up from 1,
    /// so reordering changes stored numbers.
    /// </summary>
    public enum RepositoryActionStatus
    {
        Ok = 0,
        Created,
        Updated,
        NotFound,
        Found,
        Deleted,
        NothingModified,
        Error,
        Duplicate,
        Unauthorized
    }
}
