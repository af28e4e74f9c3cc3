/*
 * Node-type codes saved in each bookmark's Type key; a missing Type reads as device.
 */
namespace Web_Client.interfaceBase
{
    public struct enumType
    {
        public const int NODETYPE_ROOT      = 0x00;
        public const int NODETYPE_DEVICE    = 0x01;
        public const int NODETYPE_FOLDER     = 0x02;
    }

}
