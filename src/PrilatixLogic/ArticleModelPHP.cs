/*
 * Wraps one device article with its dimensions, F values and accessory texts, and derives a power
 * value once, in the constructor, from the device type and the current SessionModel parameters.
 * fitsInCase decides whether the device fits on an allowed face of the chosen case record, either
 * alone or as a row or block of several units, using the wall or roof flag and the selected
 * position. fx and getFxForVolumeFlow choose one of the three F values by volume flow. ToString
 * labels the power with a unit for each type, and compareTo orders devices by power. The other
 * members are plain getters and setters.
 */
using AlvaLor;
using AlvaLor.Database.Models;
using AlvaLor.Logic;
using AlvaLor.Logic.Calculator;
using AlvaLor.Logic.Page3_2ChooseArticleModel;
using AlvaLor.Logic.SessionModel;
using System;

namespace AlvaLor.PrilatixLogic
{
    //Art der Belüftung: hinten/vorne oder seitlich (Wand = 1, Dach =2)
    public enum MOUNT { MOUNT_WALL = 1, MOUNT_ROOF }

    //Gerätearten
    public enum TYPE { TYPE_COOLER = 1, TYPE_AACHANGER, TYPE_FAN, TYPE_AWCHANGER, TYPE_HEATING }

    //Aufstellung im Freien, hinter den sieben Aufstellungsarten
    public enum Position { OUTDOOR = 8 }

    public class ArticleModelPHP {

        /// <summary>
        /// Only getIndex and setIndex use this; nothing else in the class reads it.
        /// </summary>
        private int index;
        private TYPE geraeteArt;
        private string artNr;
        private double breite;
        private double hoehe;
        private double tiefe;
        /// <summary>
        /// Kept as a double. getWandDach and fitsInCase truncate it to int before comparing it with
        /// MOUNT, so a value other than 1 or 2 matches neither mount.
        /// </summary>
        private double wandDach;
        /// <summary>
        /// The role of f1 to f3 depends on the type. AA changers, fans and heating take their power
        /// from f1, fans take their unit count from f2, and fx chooses among all three by volume
        /// flow.
        /// </summary>
        private double f1;
        private double f2;
        private double f3;
        private string klimaTuer1200mmLinks;
        private string klimaTuer1200mmRechts;
        private string klimaTuer800mm;
        private string klimaTuer600mm;
        private string basisController;
        private string comfortController;
        private string ausfuehrgEdelstahl;
        private double ktsSchrankTuer;
        private double frequenz;
        private double spannung;
        private string bildname;
        private double schrankBreite;
        private double schrankHoehe;
        private double schrankTiefe;
        private string csOutdoor;
        private string variant;
        /// <summary>
        /// Set only by the constructor. There is no setter, and setF1 to setF3 or setGeraeteArt do
        /// not recompute it, so it keeps the values and session state from construction time.
        /// </summary>
        private double power;

		public ArticleModelPHP(int index, TYPE geraeteArt, string artNr, double breite, double hoehe, double tiefe, double wandDach, double f1, double f2, double f3, string klimaTuer1200mmLinks, string klimaTuer1200mmRechts, string klimaTuer800mm, string klimaTuer600mm,
                               string basisController, string comfortController, string ausfuehrgEdelstahl, double ktsSchrankTuer, double frequenz, double spannung, string bildname, double schrankBreite, double schrankHoehe, double schrankTiefe, string csOutdoor, string variant)
        {
			
            this.index = index;
            this.geraeteArt = geraeteArt;
            this.artNr = artNr;
            this.breite = breite;
            this.hoehe = hoehe;
            this.tiefe = tiefe;
            this.wandDach = wandDach;
            this.f1 = f1;
            this.f2 = f2;
            this.f3 = f3;
            this.klimaTuer1200mmLinks = klimaTuer1200mmLinks;
            this.klimaTuer1200mmRechts = klimaTuer1200mmRechts;
            this.klimaTuer800mm = klimaTuer800mm;
            this.klimaTuer600mm = klimaTuer600mm;
            this.basisController = basisController;
            this.comfortController = comfortController;
            this.ausfuehrgEdelstahl = ausfuehrgEdelstahl;
            this.ktsSchrankTuer = ktsSchrankTuer;
            this.frequenz = frequenz;
            this.spannung = spannung;
            this.bildname = bildname;
            this.schrankBreite = schrankBreite;
            this.schrankHoehe = schrankHoehe;
            this.schrankTiefe = schrankTiefe;
            this.csOutdoor = csOutdoor;
            this.variant = variant;

			// This switch runs after every field is assigned because getFxForVolumeFlow(this, ...)
			// reads f1 to f3 from this instance.
			switch (geraeteArt)
			{
				case TYPE.TYPE_COOLER:
					// Cooler power combines f1 to f3 with the session's outdoor temperature range,
					// so ParameterModel must hold those values before coolers are built.
					power = Calculator.calculatePowerForCoolingDevice(f1, f2, f3, SessionModel.Instance.ParameterModel.MinTempOut, SessionModel.Instance.ParameterModel.MaxTempOut);
					break;
				case TYPE.TYPE_AWCHANGER:
					// Air-water changer power uses the F value that matches the session's
					// recuperator volume (f1, f2 or f3 for 100, 200 or 400, otherwise f1),
					// together with the flow temperature and the minimum outdoor temperature.
					power = Calculator.calculatePowerForHeatExchanger(SessionModel.Instance.AirWaterRecuperatorModel.FlowTemp, getFxForVolumeFlow(this, SessionModel.Instance.AirWaterRecuperatorModel.Volume), SessionModel.Instance.ParameterModel.MinTempOut);
					break;
				case TYPE.TYPE_AACHANGER:
					// For AA changers, fans and heating, f1 is the power itself; ToString labels
					// it W/K, m³/h or W.
					power = f1;
					break;
				case TYPE.TYPE_FAN:
					power = f1;
					break;
				case TYPE.TYPE_HEATING:
					power = f1;
					break;
				default:
					// Reached only for values outside the declared TYPE members, such as a cast 0.
					power = 0;
					break;
			}
        }

		/// <summary>
		/// Static form of fx that takes a double. An exact match picks f1 for 100, f2 for 200 and
		/// f3 for 400, and any other flow, such as 150 or 100.5, falls back to f1.
		/// </summary>
		public static double getFxForVolumeFlow(ArticleModelPHP device, double volumeFlow)
		{
			if (volumeFlow == 100)
			{
				return device.f1;
			}

			if (volumeFlow == 200)
			{
				return device.f2;
			}

			if (volumeFlow == 400)
			{
				return device.f3;
			}

			return device.f1;
		}

        /// <summary>
        /// Returns true when at least one placement test has added to count. Because count is a
        /// double, halving it never turns a positive count into zero, so only whether any test
        /// passed matters. Wall mounts (1) test the front, opposite and side faces, and roof mounts
        /// (2) test the roof area. Any other wandDach passes no test and returns false.
        /// </summary>
        public Boolean fitsInCase(ChooseArticleModel caModel, int position)
        {
            gehaeuse gm = caModel.Case;

			double count = 0;

			double deviceBreite = breite;

			double deviceHoehe = hoehe;

			double deviceTiefe = tiefe;
			// For fans, f2 gives the number of units and is truncated, so 3.7 becomes 3. An f2
			// below 1 gives 0 units, which skips every wall test and leaves only the roof tests,
			// run with zero-length rows.
			int deviceQty = 1;
			if (this.geraeteArt == TYPE.TYPE_FAN)
			{
				deviceQty = (int)this.f2;
			}


			double gmBreite = gm.Breite;
			double gmHoehe = gm.Hoehe;
			// The opposite face has the same width and height as the front, and the side height
			// equals the case height, so only Tiefe differs for the side face.
			double gmOppBreite = gm.Breite;
			double gmOppHoehe = gm.Hoehe;
			double gmTiefe = gm.Tiefe;
			double gmSeitHoehe = gm.Hoehe;


			int gmQty = 1;
			// A door count that is null or not an integer counts as 1. This value later multiplies
			// the count for a single unit.
			if (!Int32.TryParse(gm.AnzahlTueren, out gmQty))
			{
				gmQty = 1;
			}

			int deviceWandDach = (int)wandDach;
			// position is zero-based, and adding 1 matches the numbers tested below. Positions 1,
			// 3 and 5 also test the opposite face, 5, 6 and 7 skip the sides, 4 counts one side
			// instead of two, and 8 (Position.OUTDOOR) tests two sides but not the opposite face.
			int selectedPosition = position + 1;
			double deviceBreiteM = 0.0;
			double deviceHoeheM = 0.0;
			double deviceTiefeM = 0.0;
			double gmDachTiefe = gm.Dachtiefe;
			double gmDach = gm.Dachbreite;

			// Several units are tested first as a row (width times count) and then as a stack
			// (height times count), in either orientation, on each allowed face.
			if (deviceQty > 1)
			{
				deviceBreiteM = deviceBreite * deviceQty;
				if (deviceWandDach == (int)MOUNT.MOUNT_WALL)
				{
					// Either orientation is accepted. A row of three units 200 by 400 gives 600 by
					// 400; it does not fit a face 500 wide and 700 high directly, but it passes
					// rotated, because 600 ≤ 700 and 400 ≤ 500.
					if ((deviceBreiteM <= gmBreite && deviceHoehe <= gmHoehe) || (deviceBreiteM <= gmHoehe && deviceHoehe <= gmBreite))
					{
						count++;
					}

					if ((selectedPosition == 1 || selectedPosition == 3 || selectedPosition == 5) && ((deviceBreiteM <= gmOppBreite && deviceHoehe <= gmOppHoehe) || (deviceBreiteM <= gmOppHoehe && deviceHoehe <= gmOppBreite)))
					{
						count++;
					}

					if (selectedPosition != 5 && selectedPosition != 6 && selectedPosition != 7)
					{
						if (selectedPosition == 4)
						{
							if ((deviceBreiteM <= gmTiefe && deviceHoehe <= gmSeitHoehe) || (deviceBreiteM <= gmSeitHoehe && deviceHoehe <= gmTiefe))
							{
								count++;
							}
						}
						else
						{
							if ((deviceBreiteM <= gmTiefe && deviceHoehe <= gmSeitHoehe) || (deviceBreiteM <= gmSeitHoehe && deviceHoehe <= gmTiefe))
							{
								count = count + 2;
							}
						}
					}
				}

				// The same faces again with the units stacked, so 3 units 400 high need 1200 in
				// one direction.
				deviceHoeheM = deviceHoehe * deviceQty;
				if (deviceWandDach == (int)MOUNT.MOUNT_WALL)
				{
					if ((deviceBreite <= gmBreite && deviceHoeheM <= gmHoehe) || (deviceBreite <= gmHoehe && deviceHoeheM <= gmBreite))
					{
						count++;
					}

					if ((selectedPosition == 1 || selectedPosition == 3 || selectedPosition == 5) && ((deviceBreite <= gmOppBreite && deviceHoeheM <= gmOppHoehe) || (deviceBreite <= gmOppHoehe && deviceHoeheM <= gmOppBreite)))
					{
						count++;
					}

					if (selectedPosition != 5 && selectedPosition != 6 && selectedPosition != 7)
					{
						if (selectedPosition == 4)
						{
							if ((deviceBreite <= gmTiefe && deviceHoeheM <= gmSeitHoehe) || (deviceBreite <= gmSeitHoehe && deviceHoeheM <= gmTiefe))
							{
								count++;
							}
						}
						else
						{
							if ((deviceBreite <= gmTiefe && deviceHoeheM <= gmSeitHoehe) || (deviceBreite <= gmSeitHoehe && deviceHoeheM <= gmTiefe))
							{
								count = count + 2;
							}
						}
					}
				}
			}

			// A single unit is not rotated: its width must fit the face width and its height the
			// face height.
			if (deviceQty == 1)
			{
				if (deviceWandDach == (int)MOUNT.MOUNT_WALL)
				{
					// This half-width test passes when two units fit side by side across the
					// front, for example a unit 290 wide in a case 600 wide.
					if (deviceBreite <= gmBreite / 2 && deviceHoehe <= gmHoehe)
					{
						count++;
					}

					if (deviceBreite <= gmBreite && deviceHoehe <= gmHoehe)
					{
						count++;
						// The count so far, including a half-width hit, is multiplied by the door
						// count. With 2 doors and both tests passed, 2 becomes 4; a door count of
						// 0 resets it to 0, though later tests can raise it again.
						count = count * gmQty;
					}

					if ((selectedPosition == 1 || selectedPosition == 3 || selectedPosition == 5) && (deviceBreite <= gmOppBreite && deviceHoehe <= gmOppHoehe))
					{
						count++;
					}

					if (selectedPosition != 5 && selectedPosition != 6 && selectedPosition != 7)
					{
						if (selectedPosition == 4)
						{
							if (deviceBreite <= gmTiefe && deviceHoehe <= gmSeitHoehe)
							{
								count++;
							}
						}
						else
						{
							if (deviceBreite <= gmTiefe && deviceHoehe <= gmSeitHoehe)
							{
								count = count + 2;
							}
						}
					}
				}

				// The same front, opposite and side tests run a second time and add to count again
				// before the halving below.
				if (deviceWandDach == (int)MOUNT.MOUNT_WALL)
				{
					if (deviceBreite <= gmBreite && deviceHoehe <= gmHoehe)
					{
						count++;
					}

					if ((selectedPosition == 1 || selectedPosition == 3 || selectedPosition == 5) && (deviceBreite <= gmOppBreite && deviceHoehe <= gmOppHoehe))
					{
						count++;
					}

					if (selectedPosition != 5 && selectedPosition != 6 && selectedPosition != 7)
					{
						if (selectedPosition == 4)
						{
							if (deviceBreite <= gmTiefe && deviceHoehe <= gmSeitHoehe)
							{
								count++;
							}
						}
						else
						{
							if (deviceBreite <= gmTiefe && deviceHoehe <= gmSeitHoehe)
							{
								count = count + 2;
							}
						}
					}
				}
			}

			// Halves every wall hit collected so far; for a single unit, each fitting face was
			// counted twice above.
			count /= 2;

			// For more than two units, deviceQty becomes half the count, rounded away from zero
			// (3→2, 4→2, 5→3). The tests below try a block that many units wide and high, as well
			// as rows and stacks that must fit two faces at once. The reduced deviceQty also
			// carries into the roof tests.
			if (deviceQty > 2)
			{
				deviceQty = (int)Math.Round(deviceQty / 2.0, MidpointRounding.AwayFromZero);
				deviceBreiteM = deviceBreite * deviceQty;
				deviceHoeheM = deviceHoehe * deviceQty;

				if (deviceWandDach == (int)MOUNT.MOUNT_WALL)
				{
					// A block of width times half count by height times half count, so 4 units 100
					// by 200 form 200 by 400.
					if ((deviceBreiteM <= gmBreite && deviceHoeheM <= gmHoehe) || (deviceBreiteM <= gmHoehe && deviceHoeheM <= gmBreite))
					{
						count++;
					}


					// The row must fit the front and the opposite face together.
					if ((selectedPosition == 1 || selectedPosition == 3 || selectedPosition == 5) && ((deviceBreiteM <= gmBreite && deviceHoehe <= gmHoehe && deviceBreiteM <= gmOppBreite && deviceHoehe <= gmOppHoehe) || (deviceBreiteM <= gmHoehe && deviceHoehe <= gmBreite && deviceBreiteM <= gmOppHoehe && deviceHoehe <= gmOppBreite)))
					{
						count++;
					}


					if ((selectedPosition == 1 || selectedPosition == 3 || selectedPosition == 5) && ((deviceBreite <= gmBreite && deviceHoeheM <= gmHoehe && deviceBreite <= gmOppBreite && deviceHoeheM <= gmOppHoehe) || (deviceBreite <= gmHoehe && deviceHoeheM <= gmBreite && deviceBreite <= gmOppHoehe && deviceHoeheM <= gmOppBreite)))
					{
						count++;
					}


					// A row, then a stack, that must fit both the front and a side face.
					if (selectedPosition != 5 && selectedPosition != 6 && selectedPosition != 7)
					{
						if ((deviceBreiteM <= gmBreite && deviceHoehe <= gmHoehe && deviceBreiteM <= gmTiefe && deviceHoehe <= gmSeitHoehe) || (deviceBreiteM <= gmHoehe && deviceHoehe <= gmBreite && deviceBreiteM <= gmSeitHoehe && deviceHoehe <= gmTiefe))
						{
							count++;
						}


						if ((deviceBreite <= gmBreite && deviceHoeheM <= gmHoehe && deviceBreite <= gmTiefe && deviceHoeheM <= gmSeitHoehe) || (deviceBreite <= gmHoehe && deviceHoeheM <= gmBreite && deviceBreite <= gmSeitHoehe && deviceHoeheM <= gmTiefe))
						{
							count++;
						}
					}


					// The whole block placed on the opposite face.
					if ((selectedPosition == 1 || selectedPosition == 3 || selectedPosition == 5) && ((deviceBreiteM <= gmOppBreite && deviceHoeheM <= gmOppHoehe) || (deviceBreiteM <= gmOppHoehe && deviceHoeheM <= gmOppBreite)))
					{
						count++;
					}


					// The same row and stack tests using the opposite face together with a side
					// face.
					if (selectedPosition != 5 && selectedPosition != 6 && selectedPosition != 7)
					{
						if ((deviceBreiteM <= gmOppBreite && deviceHoehe <= gmOppHoehe && deviceBreiteM <= gmTiefe && deviceHoehe <= gmSeitHoehe) || (deviceBreiteM <= gmOppHoehe && deviceHoehe <= gmOppBreite && deviceBreiteM <= gmSeitHoehe && deviceHoehe <= gmTiefe))
						{
							count++;
						}


						if ((deviceBreite <= gmOppBreite && deviceHoeheM <= gmOppHoehe && deviceBreite <= gmTiefe && deviceHoeheM <= gmSeitHoehe) || (deviceBreite <= gmOppHoehe && deviceHoeheM <= gmOppBreite && deviceBreite <= gmSeitHoehe && deviceHoeheM <= gmTiefe))
						{
							count++;
						}


						if (selectedPosition == 4)
						{
							// A single unit on the side face, in either orientation.
							if ((deviceBreite <= gmTiefe && deviceHoehe <= gmSeitHoehe) || (deviceBreite <= gmSeitHoehe && deviceHoehe <= gmTiefe))
							{
								count++;
							}
						}
						else
						{
							if ((deviceBreite <= gmTiefe && deviceHoehe <= gmSeitHoehe) || (deviceBreite <= gmSeitHoehe && deviceHoehe <= gmTiefe))
							{
								count = count + 2;
							}

						}
					}
				}
			}
			// Roof tests use the original unit count, or its rounded half when it was above 2, so
			// 6 fans are tested as a row of 3 along Dachbreite or along Dachtiefe.
			deviceBreiteM = deviceBreite * deviceQty;
			if (deviceWandDach == (int)MOUNT.MOUNT_ROOF)
			{
				if ((deviceBreiteM <= gmDach && deviceTiefe <= gmDachTiefe) || (deviceBreiteM <= gmDachTiefe && deviceTiefe <= gmDach))
				{
					count++;
				}
			}
			// The units in a line along the depth. For one unit, both roof tests are identical, so
			// a fitting unit scores 2 before the halving below.
			deviceTiefeM = deviceTiefe * deviceQty;
			if (deviceWandDach == (int)MOUNT.MOUNT_ROOF)
			{
				if ((deviceBreite <= gmDach && deviceTiefeM <= gmDachTiefe) || (deviceBreite <= gmDachTiefe && deviceTiefeM <= gmDach))
				{
					count++;
				}
			}

			if (deviceWandDach == (int)MOUNT.MOUNT_ROOF)
			{
				// Only roof mounts are halved here; wall counts were already halved once above.
				count /= 2;

			}
			// A single unit also scores if two or three fit side by side across the roof width,
			// without rotation.
			if (deviceQty == 1)
			{
				deviceBreiteM = deviceBreite * 2;
				if (deviceWandDach == (int)MOUNT.MOUNT_ROOF && deviceBreiteM <= gmDach && deviceTiefe <= gmDachTiefe)
				{
					count++;
				}
			}
			if (deviceQty == 1)
			{
				deviceBreiteM = deviceBreite * 3;
				if (deviceWandDach == (int)MOUNT.MOUNT_ROOF && deviceBreiteM <= gmDach && deviceTiefe <= gmDachTiefe)
				{
					count++;
				}
			}

			// The reduced count is halved again if it is still above 2. For 5 or 6 original units
			// it goes to 3 above and 2 here, so a 2 by 2 block is tested; 3 or 4 original units
			// stop after the first halving.
			if (deviceQty > 2)
			{
				deviceQty = (int)Math.Round(deviceQty / 2.0, MidpointRounding.AwayFromZero);
				deviceBreiteM = deviceBreite * deviceQty;
				deviceTiefeM = deviceTiefe * deviceQty;
				if (deviceWandDach == (int)MOUNT.MOUNT_ROOF && deviceBreiteM <= gmDach && deviceTiefeM <= gmDachTiefe)
				{
					count++;
				}
			}

			return count > 0;
        }

        /// <summary>
        /// Instance form of getFxForVolumeFlow for integer flows: 100, 200 and 400 pick f1, f2 and
        /// f3, and any other value returns f1.
        /// </summary>
        public double fx(int volumeFlow)
        {
            switch (volumeFlow)
            {
                case 100:
                    return this.f1;
                case 200:
                    return this.f2;
                case 400:
                    return this.f3;
                default:
                    return this.f1;
            }
        }

        public string description()
        {
            // Concatenation prints the enum member name of geraeteArt and the raw double wandDach.
            return "ArtNr: " + this.artNr + "  Geraeteart: " + this.geraeteArt + "  Breite: " + this.breite + "  Hoehe: " + this.hoehe + "  Tiefe: " + this.tiefe + "  WandDach: " + this.wandDach;
        }

        public int getIndex()
        {
            return this.index;
        }

        public void setIndex(int index)
        {
            this.index = index;
        }

        public TYPE getGeraeteArt()
        {
            return this.geraeteArt;
        }

        public void setGeraeteArt(TYPE geraeteArt)
        {
            this.geraeteArt = geraeteArt;
        }

        public string getArtNr()
        {
            return this.artNr;
        }

        public void setArtNr(string artNr)
        {
            this.artNr = artNr;
        }

        public double getBreite()
        {
            return this.breite;
        }

        public void setBreite(double breite)
        {
            this.breite = breite;
        }

        public double getHoehe()
        {
            return this.hoehe;
        }

        public void setHoehe(double hoehe)
        {
            this.hoehe = hoehe;
        }

        public double getTiefe()
        {
            return this.tiefe;
        }

        public void setTiefe(double tiefe)
        {
            this.tiefe = tiefe;
        }

        public int getWandDach()
        {
            // Truncates the stored double, so 2.0 gives 2 and 1.9 gives 1.
            return (int)this.wandDach;
        }

        public void setWandDach(double wandDach)
        {
            this.wandDach = wandDach;
        }

        public double getF1()
        {
            return this.f1;
        }

        public void setF1(double f1)
        {
            this.f1 = f1;
        }

        public double getF2()
        {
            return this.f2;
        }

        public void setF2(double f2)
        {
            this.f2 = f2;
        }

        public double getF3()
        {
            return this.f3;
        }

        public void setF3(double f3)
        {
            this.f3 = f3;
        }

        public string getKlimaTuer1200mmLinks()
        {
            return this.klimaTuer1200mmLinks;
        }

        public void setKlimaTuer1200mmLinks(string klimaTuer1200mmLinks)
        {
            this.klimaTuer1200mmLinks = klimaTuer1200mmLinks;
        }

        public string getKlimaTuer1200mmRechts()
        {
            return this.klimaTuer1200mmRechts;
        }

        public void setKlimaTuer1200mmRechts(string klimaTuer1200mmRechts)
        {
            this.klimaTuer1200mmRechts = klimaTuer1200mmRechts;
        }

        public string getKlimaTuer800mm()
        {
            return this.klimaTuer800mm;
        }

        public void setKlimaTuer800mm(string klimaTuer800mm)
        {
            this.klimaTuer800mm = klimaTuer800mm;
        }

        public string getKlimaTuer600mm()
        {
            return this.klimaTuer600mm;
        }

        public void setKlimaTuer600mm(string klimaTuer600mm)
        {
            this.klimaTuer600mm = klimaTuer600mm;
        }

        public string getBasisController()
        {
            return this.basisController;
        }

        public void setBasisController(string basisController)
        {
            this.basisController = basisController;
        }

        public string getComfortController()
        {
            return this.comfortController;
        }

        public void setComfortController(string comfortController)
        {
            this.comfortController = comfortController;
        }

        public string getAusfuehrgEdelstahl()
        {
            return this.ausfuehrgEdelstahl;
        }

        public void setAusfuehrgEdelstahl(string ausfuehrgEdelstahl)
        {
            this.ausfuehrgEdelstahl = ausfuehrgEdelstahl;
        }

        public double getKtsSchrankTuer()
        {
            return this.ktsSchrankTuer;
        }

        public void setKtsSchrankTuer(double ktsSchrankTuer)
        {
            this.ktsSchrankTuer = ktsSchrankTuer;
        }

        public double getFrequenz()
        {
            return this.frequenz;
        }

        public void setFrequenz(double frequenz)
        {
            this.frequenz = frequenz;
        }

        public double getSpannung()
        {
            return this.spannung;
        }

        public void setSpannung(double spannung)
        {
            this.spannung = spannung;
        }

        public string getBildname()
        {
            return this.bildname;
        }

        public void setBildname(string bildname)
        {
            this.bildname = bildname;
        }

        public double getSchrankBreite()
        {
            return this.schrankBreite;
        }

        public void setSchrankBreite(double schrankBreite)
        {
            this.schrankBreite = schrankBreite;
        }

        public double getSchrankHoehe()
        {
            return this.schrankHoehe;
        }

        public void setSchrankHoehe(double schrankHoehe)
        {
            this.schrankHoehe = schrankHoehe;
        }

        public double getSchrankTiefe()
        {
            return this.schrankTiefe;
        }

        public void setSchrankTiefe(double schrankTiefe)
        {
            this.schrankTiefe = schrankTiefe;
        }

        public string getCsOutdoor()
        {
            return this.csOutdoor;
        }

        public void setCsOutdoor(string csOutdoor)
        {
            this.csOutdoor = csOutdoor;
        }

        public string getVariant()
        {
            return this.variant;
        }

        public void setVariant(String variant)
        {
            this.variant = variant;
        }

        /// <summary>
        /// These getTYPE_ members return fixed enum constants and ignore the fields of this
        /// instance.
        /// </summary>
        public TYPE getTYPE_COOLER()
        {
            return TYPE.TYPE_COOLER;
        }

        public TYPE getTYPE_AACHANGER()
        {
            return TYPE.TYPE_AACHANGER;
        }

        public TYPE getTYPE_FAN()
        {
            return TYPE.TYPE_FAN;
        }

        public TYPE getTYPE_AWCHANGER()
        {
            return TYPE.TYPE_AWCHANGER;
        }

        public TYPE getTYPE_HEATING()
        {
            return TYPE.TYPE_HEATING;
        }

        public double getPower()
        {
            return this.power;
        }

        public override string ToString()
        {
			// The unit follows the type. A cooler with power 1500 prints as its article number
			// followed by " - 1500 W", and the number uses the current culture's default double
			// formatting.
			switch (geraeteArt)
			{
				case TYPE.TYPE_AACHANGER:
					return artNr + " - " + power + " W/K";
				case TYPE.TYPE_FAN:
					return artNr + " - " + power + " m³/h";
				default:
					return artNr + " - " + power + " W";
			}
        }

        public int compareTo(ArticleModelPHP another)
        {
			// The power difference in hundredths, truncated toward zero: 15.5 against 15.25 gives
			// 25, and against 15.75 gives -25. Gaps under 0.01 give 0, so those devices compare as
			// equal. A positive result means this device has more power, so sorting with this
			// method orders devices by ascending power.
			int difference = (int)(getPower()*100 - another.getPower()*100);

            if (difference != 0)
            {
                return difference;
            }

            return 0;
        }

    }
}
