/*
 * Thin wrapper over an MPAlbumSDK object for payment and order submission. Init creates the object
 * and must run before Pay, Confirm or Send, each of which casts the stored object back. Every call
 * turns an exception into a message box and a -1 result; otherwise it returns the SDK's own code.
 */
using System;
using System.Windows.Forms;

using AlbumMaker.Utils;

namespace AlbumMaker
{
    public class SDKWrapper
    {
        public SDKWrapper()
        {
            
        }

        /// <summary>
        /// Held as object and cast on each call. If Init has not run, the cast yields null and the
        /// call fails into the -1 path.
        /// </summary>
        object m_item;
        public int Init()
        {
            int val = 0;
            try
            {
                m_item = new MPAlbumSDK_lib.MPAlbumSDK();
                val = ((MPAlbumSDK_lib.MPAlbumSDK)m_item).init();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
                val = -1;
            }
            return val;
        }

        public int Pay(string orderNumber, float price)
        {
            int val = 0;
            try
            {
                val = ((MPAlbumSDK_lib.MPAlbumSDK)m_item).pay(orderNumber, price);
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
                val = -1;
            }
            return val;
        }

        public int Confirm(string orderNumber)
        {
            int val = 0;
            try
            {
                val = ((MPAlbumSDK_lib.MPAlbumSDK)m_item).confirm(orderNumber);
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
                val = -1;
            }
            return val;
        }
        public int Send(string orderNumber, string fileName, out bool onlinePay)
        {
            // Starts true and is passed by reference, so the SDK can change it.
            onlinePay = true;
            int val = 0;
            try
            {
                val = ((MPAlbumSDK_lib.MPAlbumSDK)m_item).send(orderNumber, fileName, ref onlinePay);
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
                val = -1;
            }
            return val;
        }
    }
}
