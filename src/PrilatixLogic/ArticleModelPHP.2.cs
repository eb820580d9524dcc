namespace AlvaLor.PrilatixLogic
{
    //Art der Belüftung: hinten/vorne oder seitlich (Wand = 1, Dach =2)
    public enum MOUNT { MOUNT_WALL = 1, MOUNT_ROOF }

    //Gerätearten
    public enum TYPE { TYPE_COOLER = 1, TYPE_AACHANGER, TYPE_FAN, TYPE_AWCHANGER, TYPE_HEATING }
}
