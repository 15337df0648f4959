using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Base of a start-up step: EnterFlow is called once, then WaitFlow every frame until it
    /// returns true. By default it finishes at once.
    /// </summary>
    public class SeedFlow
    { 
	    public SeedFlow(){}

        /// <summary>
        /// 进入流程，负责把操作从头开始
        /// </summary>
        public virtual void EnterFlow(){}
        /// <summary>
        /// 每一帧调用进行所需的处理
        /// FALSE继续进程，TRUE停止进程
        /// </summary>
        /// <returns></returns>
        public virtual bool WaitFlow(){ return true; }
        /// <summary>
        /// 加载数据流程结束，可以做一些设置还有协议的读取
        /// </summary>
        public virtual void LoadDataOverFlow() { }
    }
}
