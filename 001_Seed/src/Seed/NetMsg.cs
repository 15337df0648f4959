/*
 * Pairs a message id with its payload; a null payload becomes an empty array, so Value is never
 * null unless SetValue is given null.
 */
namespace Seed {
	internal class NetMsg {
		private int id;
		private byte[] value = null;
		
		public NetMsg (int id, byte[] value) {			
			this.id = id;
			if (value == null) {
				this.value = new byte[0];
			} else {
				this.value = value;
			}
		}

		public int ID {
			get { return id; }
		}
	
		public byte[] Value {
			get { return value; }
		}

		public void SetValue (byte[] v) {
			value = v;
		}
	}
}
