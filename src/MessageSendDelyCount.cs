/*
 * Holds three integers, SendMessageCount, SendStatu and SecondNum, each behind a plain get/set
 * property with no checks. Any int value, negatives included, is stored unchanged.
 */
namespace ModeClassLibrary
{
    public class MessageSendDelyCount
    {
        private int sendMessageCount;

        private int sendStatu;

        private int secondNum;

        public int SendMessageCount
        {
            get
            {
                return this.sendMessageCount;
            }
            set
            {
                this.sendMessageCount = value;
            }
        }

        public int SendStatu
        {
            get
            {
                return this.sendStatu;
            }
            set
            {
                this.sendStatu = value;
            }
        }

        public int SecondNum
        {
            get
            {
                return this.secondNum;
            }
            set
            {
                this.secondNum = value;
            }
        }
    }
}
