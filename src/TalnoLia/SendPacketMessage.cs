using System.Collections.Generic;

namespace TalnoLia
{
    /// <summary>
    /// A message split over one or more pooled NetBuffers. It owns one reference on each buffer
    /// until RelRef.
    /// </summary>
    public class SendPacketMessage
    {
        //Buffer Pool 이용
        public List<NetBuffer> BufferList = new List<NetBuffer>();

        public SendPacketMessage()
        {
           
        }

        public int Count { get { return BufferList.Count; } }
        public bool Empty { get { return (BufferList.Count == 0) ? true : false; }  }

        //버퍼 추가
        public void Add(NetBuffer buffer) { BufferList.Add(buffer); }
 
        //버퍼의 레퍼런스 카운트 증가
        public void AddRef()
        {
            foreach (NetBuffer buffer in BufferList)
            {
                buffer.AddRef();
            }
        }

        //버퍼의 레퍼런스 카운트 해제
        //check count가 0이되야 새롭게 할당할 수 있음.
        public void RelRef()
        {
            foreach (NetBuffer buffer in BufferList)
            {
                buffer.RelRef();
            }
        }
    }
}
