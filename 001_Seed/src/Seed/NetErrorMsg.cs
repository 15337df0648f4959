namespace Seed {
	internal class NetErrorMsg {
		/// <summary>
		/// Stays -1 because nothing here sets it.
		/// </summary>
		private int id = -1;

		public NetErrorMsg () {
		}

        /// <summary>
        /// wether the handle method depend on this code.to handle differernt status.
        /// 
        /// </summary>
		public int ID {
			get { return id; }
		}
	}
}
