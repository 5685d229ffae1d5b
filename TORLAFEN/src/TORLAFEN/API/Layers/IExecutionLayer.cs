using System.Windows.Forms;
using TORLAFEN.Protocol;

namespace TORLAFEN.API.Layers
{
    public interface IExecutionLayerConfig
    {
        void Configure(Form ownerForm); //used to show development-time configuration form
    }

    /// <summary>
    /// Handler signature for each ClientResponse the execution layer receives.
    /// </summary>
    public delegate void ResponseReceivedEvent(ClientResponse response);
}
