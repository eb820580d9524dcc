/*
 * Keeps the user's inputs for the whole run of the app in one shared object, with one model per
 * planning step, from project title through site parameters, case choice, mounting position and
 * heat load to the device pages. Every property creates a default model the first time it is read,
 * so a read never gives null. Assigning null makes the next read start over with a fresh, empty
 * model. Other code reads these models directly; for example, Requests_geraete.getAAHeatExchangers
 * takes the heat load and the outdoor temperatures from here, so they must be set before such
 * queries run.
 */
using System;

using Xamarin.Forms;

using AlvaLor.Logic.ProjectTitleModel;
using AlvaLor.Logic.Page2ParameterModel;
using AlvaLor.Logic.Page3CasingModel;
using AlvaLor.Logic.Page3_1_SpecialModel;
using AlvaLor.Logic.Page3_2ChooseArticleModel;
using AlvaLor.Logic.Page3_3PositionModel;
using AlvaLor.Logic.Page3_4PowerDissipationModel;
using AlvaLor.Logic.PopupModel;
using AlvaLor.Logic.Page4_DeviceModel;
using AlvaLor.Logic.Page4_1CoolingDeviceModel;
using AlvaLor.Logic.Page4_2_AirWaterRecuperatorModel;
using AlvaLor.Logic.Page4_3_HeatingModel;
using AlvaLor.Logic.Page4_5_AirAirRecuperatorModel;
using AlvaLor.Logic.Page4_4_FanAltitude;


namespace AlvaLor.Logic.SessionModel
{

    public sealed class SessionModel
    {

        /// <summary>
        /// Null until Instance is first read.
        /// </summary>
        private static volatile SessionModel instance;

        /// <summary>
        /// Created on the first read and returned unchanged on every later read; the constructor is
        /// private, so this is the only way to get the object.
        /// </summary>
        public static SessionModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SessionModel();
                }

                return instance;
            }
        }

        /// <summary>
        /// Builds nothing; each model is created only when its property is first read.
        /// </summary>
        private SessionModel()
        {
            

       }   
         
       

        private TitleModel _TitleModel;

        /// <summary>
        /// Every property below follows this pattern: the getter fills the field with a new model
        /// when it is null, and the setter stores whatever it gets without checks.
        /// </summary>
        public TitleModel TitleModel
        {
            get
            {
                if (object.Equals(null, _TitleModel))
                {
                    _TitleModel = new TitleModel();
                }
                return _TitleModel;
            }
            set
            {
                _TitleModel = value;
            }
        }

        private ParameterModel _ParameterModel;

        /// <summary>
        /// Its Voltage and Frequence are indexes that Requests_geraete turns into device column
        /// values, and its MinTempOut and MaxTempOut feed the power for air-air heat exchangers.
        /// </summary>
        public ParameterModel ParameterModel
        {
            get
            {
                if (object.Equals(null, _ParameterModel))
                {
                    _ParameterModel = new ParameterModel();
                }
                return _ParameterModel;
            }
            set
            {
                _ParameterModel = value;
            }
        }

        private CasingModel _CasingModel;

        /// <summary>
        /// Replacing it through the setter, as with any property here, discards the previous
        /// selection for every later reader.
        /// </summary>
        public CasingModel CasingModel
        {
            get
            {
                if (object.Equals(null, _CasingModel))
                {
                    _CasingModel = new CasingModel();
                }
                return _CasingModel;
            }
            set
            {
                _CasingModel = value;
            }
        }

        private SpecialModel _SpecialModel;
        /// <summary>
        /// Holds the custom case dimensions, which are 0 in a fresh model.
        /// </summary>
        public SpecialModel SpecialModel
        {
            get
            {
                if (object.Equals(null, _SpecialModel))
                {
                    _SpecialModel = new SpecialModel();
                }
                return _SpecialModel;
            }
            set
            {
                _SpecialModel = value;
            }
        }

        private ChooseArticleModel _ChooseArticleModel;
        /// <summary>
        /// Holds the chosen case group and case; both stay null in a freshly created model until a
        /// page sets them.
        /// </summary>
        public ChooseArticleModel ChooseArticleModel
        {
            get
            {
                if (object.Equals(null, _ChooseArticleModel))
                {
                    _ChooseArticleModel = new ChooseArticleModel();
                }
                return _ChooseArticleModel;
            }
            set
            {
                _ChooseArticleModel = value;
            }
        }

        private PositionModel _PositionModel;
        /// <summary>
        /// Index and PositionName start at 0 and null in a new model.
        /// </summary>
        public PositionModel PositionModel
        {
            get
            {
                if (object.Equals(null, _PositionModel))
                {
                    _PositionModel = new PositionModel();
                }
                return _PositionModel;
            }
            set
            {
                _PositionModel = value;
            }
        }

        private PowerDissipationModel _PowerDissipationModel;
        /// <summary>
        /// Power is text that getAAHeatExchangers parses as an integer, so a fresh model, whose
        /// Power is null, makes that call throw.
        /// </summary>
        public PowerDissipationModel PowerDissipationModel
        {
            get
            {
                if (object.Equals(null, _PowerDissipationModel))
                {
                    _PowerDissipationModel = new PowerDissipationModel();
                }
                return _PowerDissipationModel;
            }
            set
            {
                _PowerDissipationModel = value;
            }
        }

        private PopupPowerDissipationModel _PopupPowerDissipationModel;

        /// <summary>
        /// A separate model from PowerDissipationModel; nothing here copies values between the two.
        /// </summary>
        public PopupPowerDissipationModel PopupPowerDissipationModel
        {
            get
            {
                if (object.Equals(null, _PopupPowerDissipationModel))
                {
                    _PopupPowerDissipationModel = new PopupPowerDissipationModel();
                }
                return _PopupPowerDissipationModel;
            }
            set
            {
                _PopupPowerDissipationModel = value;
            }
        }

        private DeviceModel _DeviceModel;
        /// <summary>
        /// Like the models below it, this one is created empty on first read and kept until
        /// replaced.
        /// </summary>
        public DeviceModel DeviceModel
        {
            get
            {
                if (object.Equals(null, _DeviceModel))
                {
                    _DeviceModel = new DeviceModel();
                }
                return _DeviceModel;
            }
            set
            {
                _DeviceModel = value;
            }
        }

        private CoolingDeviceModel _CoolingDeviceModel;
        public CoolingDeviceModel CoolingDeviceModel
        {
            get
            {
                if (object.Equals(null, _CoolingDeviceModel))
                {
                    _CoolingDeviceModel = new CoolingDeviceModel();
                }
                return _CoolingDeviceModel;
            }
            set
            {
                _CoolingDeviceModel = value;
            }
        }

        private AirWaterRecuperatorModel _AirWaterRecuperatorModel;
        public AirWaterRecuperatorModel AirWaterRecuperatorModel
        {
            get
            {
                if (object.Equals(null, _AirWaterRecuperatorModel))
                {
                    _AirWaterRecuperatorModel = new AirWaterRecuperatorModel();
                }
                return _AirWaterRecuperatorModel;
            }
            set
            {
                _AirWaterRecuperatorModel = value;
            }
        }

        private HeatingModel _HeatingModel;
        public HeatingModel HeatingModel
        {
            get
            {
                if (object.Equals(null, _HeatingModel))
                {
                    _HeatingModel = new HeatingModel();
                }
                return _HeatingModel;
            }
            set
            {
                _HeatingModel = value;
            }
        }

        private AirAirRecuperatorModel _AirAirRecuperatorModel;
        public AirAirRecuperatorModel AirAirRecuperatorModel
        {
            get
            {
                if (object.Equals(null, _AirAirRecuperatorModel))
                {
                    _AirAirRecuperatorModel = new AirAirRecuperatorModel();
                }
                return _AirAirRecuperatorModel;
            }
            set
            {
                _AirAirRecuperatorModel = value;
            }
        }

        private FanAltitudeModel _FanAltitudeModel;

        /// <summary>
        /// The last of the per-step models; adding a step means adding another field and a lazily
        /// creating property in the same pattern.
        /// </summary>
        public FanAltitudeModel FanAltitudeModel
        {
            get
            {
                if (object.Equals(null, _FanAltitudeModel))
                {
                    _FanAltitudeModel = new FanAltitudeModel();
                }
                return _FanAltitudeModel;
            }
            set
            {
                _FanAltitudeModel = value;
            }
        }
    }

}
