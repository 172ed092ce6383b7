/*
 * Declares two parameterless void callback types and a two-mode dialog enum.
 */
using System.Windows.Forms;

namespace AlbumMaker {
    public delegate void DelegateDownloadConfigFinished();
    public delegate void DelegateShowOrderFinished();

    public enum OpenAlbumDlgType {
        Open = 1,
        Delete = 2
    }
}
