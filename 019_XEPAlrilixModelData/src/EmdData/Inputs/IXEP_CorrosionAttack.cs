namespace XEP_AlrilixModelData.EmdData.Inputs
{
    /// <summary>
    /// Atak prostredi
    /// </summary>
    public interface IXEP_CorrosionAttack
    {
        /// <summary>
        /// Karbonatace: 0 - Pasivní 1 - XC1 suché nebo trvale vlhké 2 - XC2 vlhké, zøídka suché 3 - XC3 støední vlhkost 4 - XC4 støídavì mokré a suché 5 - XD1 støední vlhkost 6 - XD2 støídavì mokré a suché 7 - XS1 ovzduší s obsahem soli 8 - XS2 stále ve vodì 9 - XS3 støídavì mokré a suché 10 - XF1
        /// </summary>
        int Carbonation { get; set; }

        /// <summary>
        /// Chloridy: 0 - Pasivní 1 - XC1 suché nebo trvale vlhké 2 - XC2 vlhké, zøídka suché 3 - XC3 støední vlhkost 4 - XC4 støídavì mokré a suché 5 - XD1 støední vlhkost 6 - XD2 støídavì mokré a suché 7 - XS1 ovzduší s obsahem soli 8 - XS2 stále ve vodì 9 - XS3 støídavì mokré a suché 10 - XF1
        /// </summary>
        int Chlorides { get; set; }

        /// <summary>
        /// Chloridy z moøe: 0 - Pasivní 1 - XC1 suché nebo trvale vlhké 2 - XC2 vlhké, zøídka suché 3 - XC3 støední vlhkost 4 - XC4 støídavì mokré a suché 5 - XD1 støední vlhkost 6 - XD2 støídavì mokré a suché 7 - XS1 ovzduší s obsahem soli 8 - XS2 stále ve vodì 9 - XS3 støídavì mokré a suché 10 - XF1
        /// </summary>
        int ChloridesFromSea { get; set; }

        /// <summary>
        /// Cyklické zmrazování a rozmrazování: 0 - Pasivní 1 - XC1 suché nebo trvale vlhké 2 - XC2 vlhké, zøídka suché 3 - XC3 støední vlhkost 4 - XC4 støídavì mokré a suché 5 - XD1 støední vlhkost 6 - XD2 støídavì mokré a suché 7 - XS1 ovzduší s obsahem soli 8 - XS2 stále ve vodì 9 - XS3 støídavì mokré a suché 10 - XF1
        /// </summary>
        int FreezeThaw { get; set; }

        /// <summary>
        /// Chemické napadení: 0 - Pasivní 1 - XC1 suché nebo trvale vlhké 2 - XC2 vlhké, zøídka suché 3 - XC3 støední vlhkost 4 - XC4 støídavì mokré a suché 5 - XD1 støední vlhkost 6 - XD2 støídavì mokré a suché 7 - XS1 ovzduší s obsahem soli 8 - XS2 stále ve vodì 9 - XS3 støídavì mokré a suché 10 - XF1
        /// </summary>
        int Chemical { get; set; }
    }
}
