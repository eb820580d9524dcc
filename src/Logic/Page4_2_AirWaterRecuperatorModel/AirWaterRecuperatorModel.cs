/*
 * Holds inputs for an air-water exchanger: flow temperature and volume flow, each with a selection
 * index. Calculator's heat-exchanger formula takes a flow temperature, and volume flows of 100,
 * 200 and 400 select coefficients there.
 */
namespace AlvaLor.Logic.Page4_2_AirWaterRecuperatorModel
{
    public class AirWaterRecuperatorModel
    {

        private double flowTemp; //Vorlauftemperatur 
		public double FlowTemp {
			get{ return this.flowTemp; }
			set{ this.flowTemp = value; }
		}
		private double volume; //Volumenstrom
		public double Volume {
			get{ return this.volume; }
			set{ this.volume = value; }
		}
		private int flowTempIndex; //Index des Volumenstroms (hier sind andere Werte zu holen wie bei Kaltetmitteln)
		public int FlowTempIndex {
			get{ return this.flowTempIndex; }
			// Stores only when the value differs; nothing else runs on change.
			set{ if (this.flowTempIndex != value) {
					this.flowTempIndex = value;
				}
			}
		}
		private int volumeIndex;
		public int VolumeIndex {
			get{ return this.volumeIndex; }
			set{ if (this.volumeIndex != value) {
					this.volumeIndex = value;
				}
			}
		}
    }
}
