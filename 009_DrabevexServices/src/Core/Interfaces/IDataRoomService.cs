using System.IO;
using System.Threading.Tasks;
using DRABEVEX.Services.Core.DTO.Json;

namespace DRABEVEX.Services.Core.Interfaces
{
    /// <summary>
    /// The data-room service interface.
    /// </summary>
    public interface IDataRoomService
    {
        /// <summary>
        /// Get readonly streamID
        /// </summary>
        /// <param name="boxID">the box ID</param>
        /// <param name="NodeID">the node ID</param>
        void GetReadOnlyID(string boxID, string NodeID);

        /// <summary>
        /// Get total page number.
        /// </summary>
        /// <param name="boxID">the box ID which the file located</param>
        /// <returns>total page number.</returns>
        string GetTotalPageCount(string boxID);

        /// <summary>
        /// Get the file page.
        /// </summary>
        /// <param name="boxID">the box ID</param>
        /// <param name="pageNumber">the page number</param>
        /// <returns>the file page class.</returns>
        DataRoomPageResp GetFilePage(string boxID, string pageNumber);

        /// <summary>
        /// Get the journal list.
        /// </summary>
        /// <param name="boxID">the box ID</param>
        /// <param name="offset">the offset</param>
        /// <param name="size">the size of list.</param>
        /// <param name="filter">the filter of list.</param>
        /// <returns>the journal list class.</returns>
        DataRoomJournalListResp GetJournalList(string boxID, int offset, int size, Filter filter = null);

        /// <summary>
        /// Export Journal to pdf file.
        /// </summary>
        /// <param name="boxID">The box ID</param>
        Task<Stream> ExportJournalToFile(string boxID);

        /// <summary>
        /// Returns the call-to-action text for a data room box.
        /// </summary>
        string GetCTAText(string boxID);

        /// <summary>
        /// Defaults to agreeing. Returns false when the choice was not recorded.
        /// </summary>
        bool ProcessCTA(string boxID, bool isAgree = true);

        /// <summary>
        /// Applies one attribute type to every listed node. Returns false when that failed.
        /// </summary>
        bool ChangePDFAttribute(string boxID, string AttributeType, string[] nodeId);

    }
}
