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

        private int index;
        private TYPE geraeteArt;
        private string artNr;
        private double breite;
        private double hoehe;
        private double tiefe;
        private double wandDach;
        private double f1;
        private double f2;
        private double f3;
        private string klimaTuer1200mmLinks;
        private string klimaTuer1200mmRechts;
        private string klimaTuer800mm;
        private string klimaTuer600mm;
        private string basisController;
        private string comfortController;
        private string ausfuehrGedelstahl;
        private double ktsSchrankTuer;
        private double frequenz;
        private double spannung;
        private string bildname;
        private double schrankBreite;
        private double schrankHoehe;
        private double schrankTiefe;
        private string csoutDoor;
        private string variant;
        private double power;

		public ArticleModelPHP(int index, TYPE gerateArt, string artNr, double breite, double hoehe, double tiefe, double wandDach, double f1, double f2, double f3, string klimaTuer1200mmLinks, string klimaTuer1200mmRechts, string klimaTuer800mm, string klimaTuer600mm,
                               string asisController, string comfortController, string ausfuehrGedelstahl, double ktsSchrankTuer, double frequenz, double spannung, string bildname, double schrankBreite, double schrankhoehe, double schrankTiefe, string csOutdoor, string variant)
        {
			
            this.index = index;
            this.geraeteArt = gerateArt;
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
            this.basisController = asisController;
            this.comfortController = comfortController;
            this.ausfuehrGedelstahl = ausfuehrGedelstahl;
            this.ktsSchrankTuer = ktsSchrankTuer;
            this.frequenz = frequenz;
            this.spannung = spannung;
            this.bildname = bildname;
            this.schrankBreite = schrankBreite;
            this.schrankHoehe = schrankhoehe;
            this.schrankTiefe = schrankTiefe;
            this.csoutDoor = csOutdoor;
            this.variant = variant;

			switch (gerateArt)
			{
				case PrilatixLogic.TYPE.TYPE_COOLER:
					power = Calculator.calculatePowerForCoolingDevice(f1, f2, f3, SessionModel.Instance.ParameterModel.MinTempOut, SessionModel.Instance.ParameterModel.MaxTempOut);
					break;
				case PrilatixLogic.TYPE.TYPE_AWCHANGER:
					power = Calculator.calculatePowerForHeatExchanger(SessionModel.Instance.AirWaterRecuperatorModel.FlowTemp, getFxForVolumeFlow(this, SessionModel.Instance.AirWaterRecuperatorModel.Volume), SessionModel.Instance.ParameterModel.MinTempOut);
					break;
				case PrilatixLogic.TYPE.TYPE_AACHANGER:
					power = f1;
					break;
				case PrilatixLogic.TYPE.TYPE_FAN:
					power = f1;
					break;
				case PrilatixLogic.TYPE.TYPE_HEATING:
					power = f1;
					break;
				default:
					power = 0;
					break;
			}
        }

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

        public Boolean fitsInCase(ChooseArticleModel caModel, int position)
        {
            gehaeuse gm = caModel.Case;

			double count = 0;

			double jjBreite = breite;

			double jjHoehe = hoehe;

			double jjTiefe = tiefe;
			int jjQty = 1;
			if (this.geraeteArt == PrilatixLogic.TYPE.TYPE_FAN)
			{
				jjQty = (int)this.f2;
			}


			double gmBreite = gm.Breite;
			double gmHoehe = gm.Hoehe;
			double gmOppBreite = gm.Breite;
			double gmOppHoehe = gm.Hoehe;
			double gmTiefe = gm.Tiefe;
			double gmSeitHoehe = gm.Hoehe;


			int gmQty = 1;
			if (!Int32.TryParse(gm.AnzahlTueren, out gmQty))
			{
				gmQty = 1;
			}

			int jjWandDach = (int)wandDach;
			int jjsel = position + 1;
			double jjBreiteM = 0.0;
			double jjHoeheM = 0.0;
			double jjTiefeM = 0.0;
			double gmDachTiefe = gm.Dachtiefe;
			double gmDach = gm.Dachbreite;

			if (jjQty > 1)
			{
				jjBreiteM = jjBreite * jjQty;
				if (jjWandDach == 1)
				{
					if ((jjBreiteM <= gmBreite && jjHoehe <= gmHoehe) || (jjBreiteM <= gmHoehe && jjHoehe <= gmBreite))
					{
						count++;
					}

					if ((jjsel == 1 || jjsel == 3 || jjsel == 5) && ((jjBreiteM <= gmOppBreite && jjHoehe <= gmOppHoehe) || (jjBreiteM <= gmOppHoehe && jjHoehe <= gmOppBreite)))
					{
						count++;
					}

					if (jjsel != 5 && jjsel != 6 && jjsel != 7)
					{
						if (jjsel == 4)
						{
							if ((jjBreiteM <= gmTiefe && jjHoehe <= gmSeitHoehe) || (jjBreiteM <= gmSeitHoehe && jjHoehe <= gmTiefe))
							{
								count++;
							}
						}
						else
						{
							if ((jjBreiteM <= gmTiefe && jjHoehe <= gmSeitHoehe) || (jjBreiteM <= gmSeitHoehe && jjHoehe <= gmTiefe))
							{
								count = count + 2;
							}
						}
					}
				}

				jjHoeheM = jjHoehe * jjQty;
				if (jjWandDach == 1)
				{
					if ((jjBreite <= gmBreite && jjHoeheM <= gmHoehe) || (jjBreite <= gmHoehe && jjHoeheM <= gmBreite))
					{
						count++;
					}

					if ((jjsel == 1 || jjsel == 3 || jjsel == 5) && ((jjBreite <= gmOppBreite && jjHoeheM <= gmOppHoehe) || (jjBreite <= gmOppHoehe && jjHoeheM <= gmOppBreite)))
					{
						count++;
					}

					if (jjsel != 5 && jjsel != 6 && jjsel != 7)
					{
						if (jjsel == 4)
						{
							if ((jjBreite <= gmTiefe && jjHoeheM <= gmSeitHoehe) || (jjBreite <= gmSeitHoehe && jjHoeheM <= gmTiefe))
							{
								count++;
							}
						}
						else
						{
							if ((jjBreite <= gmTiefe && jjHoeheM <= gmSeitHoehe) || (jjBreite <= gmSeitHoehe && jjHoeheM <= gmTiefe))
							{
								count = count + 2;
							}
						}
					}
				}
			}

			if (jjQty == 1)
			{
				if (jjWandDach == 1)
				{
					if (jjBreite <= gmBreite / 2 && jjHoehe <= gmHoehe)
					{
						count++;
					}

					if (jjBreite <= gmBreite && jjHoehe <= gmHoehe)
					{
						count++;
						count = count * gmQty;
					}

					if ((jjsel == 1 || jjsel == 3 || jjsel == 5) && (jjBreite <= gmOppBreite && jjHoehe <= gmOppHoehe))
					{
						count++;
					}

					if (jjsel != 5 && jjsel != 6 && jjsel != 7)
					{
						if (jjsel == 4)
						{
							if (jjBreite <= gmTiefe && jjHoehe <= gmSeitHoehe)
							{
								count++;
							}
						}
						else
						{
							if (jjBreite <= gmTiefe && jjHoehe <= gmSeitHoehe)
							{
								count = count + 2;
							}
						}
					}
				}

				if (jjWandDach == 1)
				{
					if (jjBreite <= gmBreite && jjHoehe <= gmHoehe)
					{
						count++;
					}

					if ((jjsel == 1 || jjsel == 3 || jjsel == 5) && (jjBreite <= gmOppBreite && jjHoehe <= gmOppHoehe))
					{
						count++;
					}

					if (jjsel != 5 && jjsel != 6 && jjsel != 7)
					{
						if (jjsel == 4)
						{
							if (jjBreite <= gmTiefe && jjHoehe <= gmSeitHoehe)
							{
								count++;
							}
						}
						else
						{
							if (jjBreite <= gmTiefe && jjHoehe <= gmSeitHoehe)
							{
								count = count + 2;
							}
						}
					}
				}
			}

			count /= 2;

			if (jjQty > 2)
			{
				jjQty = (int)Math.Round(jjQty / 2.0, MidpointRounding.AwayFromZero);
				jjBreiteM = jjBreite * jjQty;
				jjHoeheM = jjHoehe * jjQty;

				if (jjWandDach == 1)
				{
					if ((jjBreiteM <= gmBreite && jjHoeheM <= gmHoehe) || (jjBreiteM <= gmHoehe && jjHoeheM <= gmBreite))
					{
						count++;
					}


					if ((jjsel == 1 || jjsel == 3 || jjsel == 5) && ((jjBreiteM <= gmBreite && jjHoehe <= gmHoehe && jjBreiteM <= gmOppBreite && jjHoehe <= gmOppHoehe) || (jjBreiteM <= gmHoehe && jjHoehe <= gmBreite && jjBreiteM <= gmOppHoehe && jjHoehe <= gmOppBreite)))
					{
						count++;
					}


					if ((jjsel == 1 || jjsel == 3 || jjsel == 5) && ((jjBreite <= gmBreite && jjHoeheM <= gmHoehe && jjBreite <= gmOppBreite && jjHoeheM <= gmOppHoehe) || (jjBreite <= gmHoehe && jjHoeheM <= gmBreite && jjBreite <= gmOppHoehe && jjHoeheM <= gmOppBreite)))
					{
						count++;
					}


					if (jjsel != 5 && jjsel != 6 && jjsel != 7)
					{
						if ((jjBreiteM <= gmBreite && jjHoehe <= gmHoehe && jjBreiteM <= gmTiefe && jjHoehe <= gmSeitHoehe) || (jjBreiteM <= gmHoehe && jjHoehe <= gmBreite && jjBreiteM <= gmSeitHoehe && jjHoehe <= gmTiefe))
						{
							count++;
						}


						if ((jjBreite <= gmBreite && jjHoeheM <= gmHoehe && jjBreite <= gmTiefe && jjHoeheM <= gmSeitHoehe) || (jjBreite <= gmHoehe && jjHoeheM <= gmBreite && jjBreite <= gmSeitHoehe && jjHoeheM <= gmTiefe))
						{
							count++;
						}
					}


					if ((jjsel == 1 || jjsel == 3 || jjsel == 5) && ((jjBreiteM <= gmOppBreite && jjHoeheM <= gmOppHoehe) || (jjBreiteM <= gmOppHoehe && jjHoeheM <= gmOppBreite)))
					{
						count++;
					}


					if (jjsel != 5 && jjsel != 6 && jjsel != 7)
					{
						if ((jjBreiteM <= gmOppBreite && jjHoehe <= gmOppHoehe && jjBreiteM <= gmTiefe && jjHoehe <= gmSeitHoehe) || (jjBreiteM <= gmOppHoehe && jjHoehe <= gmOppBreite && jjBreiteM <= gmSeitHoehe && jjHoehe <= gmTiefe))
						{
							count++;
						}


						if ((jjBreite <= gmOppBreite && jjHoeheM <= gmOppHoehe && jjBreite <= gmTiefe && jjHoeheM <= gmSeitHoehe) || (jjBreite <= gmOppHoehe && jjHoeheM <= gmOppBreite && jjBreite <= gmSeitHoehe && jjHoeheM <= gmTiefe))
						{
							count++;
						}


						if (jjsel == 4)
						{
							if ((jjBreite <= gmTiefe && jjHoehe <= gmSeitHoehe) || (jjBreite <= gmSeitHoehe && jjHoehe <= gmTiefe))
							{
								count++;
							}
						}
						else
						{
							if ((jjBreite <= gmTiefe && jjHoehe <= gmSeitHoehe) || (jjBreite <= gmSeitHoehe && jjHoehe <= gmTiefe))
							{
								count = count + 2;
							}

						}
					}
				}
			}
			jjBreiteM = jjBreite * jjQty;
			if (jjWandDach == 2)
			{
				if ((jjBreiteM <= gmDach && jjTiefe <= gmDachTiefe) || (jjBreiteM <= gmDachTiefe && jjTiefe <= gmDach))
				{
					count++;
				}
			}
			jjTiefeM = jjTiefe * jjQty;
			if (jjWandDach == 2)
			{
				if ((jjBreite <= gmDach && jjTiefeM <= gmDachTiefe) || (jjBreite <= gmDachTiefe && jjTiefeM <= gmDach))
				{
					count++;
				}
			}

			if (jjWandDach == 2)
			{
				count /= 2;

			}
			if (jjQty == 1)
			{
				jjBreiteM = jjBreite * 2;
				if (jjWandDach == 2 && jjBreiteM <= gmDach && jjTiefe <= gmDachTiefe)
				{
					count++;
				}
			}
			if (jjQty == 1)
			{
				jjBreiteM = jjBreite * 3;
				if (jjWandDach == 2 && jjBreiteM <= gmDach && jjTiefe <= gmDachTiefe)
				{
					count++;
				}
			}

			if (jjQty > 2)
			{
				jjQty = (int)Math.Round(jjQty / 2.0, MidpointRounding.AwayFromZero);
				jjBreiteM = jjBreite * jjQty;
				jjTiefeM = jjTiefe * jjQty;
				if (jjWandDach == 2 && jjBreiteM <= gmDach && jjTiefeM <= gmDachTiefe)
				{
					count++;
				}
			}

			return count > 0;
        }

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

        public string getAusfuehrGedelstahl()
        {
            return this.ausfuehrGedelstahl;
        }

        public void setAusfuehrGedelstahl(string ausfuehrGedelstahl)
        {
            this.ausfuehrGedelstahl = ausfuehrGedelstahl;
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

        public string getCsoutDoor()
        {
            return this.csoutDoor;
        }

        public void setCsoutDoor(string csoutDoor)
        {
            this.csoutDoor = csoutDoor;
        }

        public string getVariant()
        {
            return this.variant;
        }

        public void setVariant(String variant)
        {
            this.variant = variant;
        }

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
			switch (geraeteArt)
			{
				case PrilatixLogic.TYPE.TYPE_AACHANGER:
					return artNr + " - " + power + " W/K";
				case PrilatixLogic.TYPE.TYPE_FAN:
					return artNr + " - " + power + " m³/h";
				default:
					return artNr + " - " + power + " W";
			}
        }

        public int compareTo(ArticleModelPHP another)
        {
			int esti = (int)(getPower()*100 - another.getPower()*100);

            if (esti != 0)
            {
                return esti;
            }

            return 0;
        }

    }
}
