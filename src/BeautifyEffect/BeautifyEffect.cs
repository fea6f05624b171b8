/*
 * Declares the option enums for presets, outline modes, TMO choices and quality levels, each with
 * explicit numeric values.
 */
namespace BeautifyEffect {

	public enum BEAUTIFY_PRESET {
		Soft = 10,
		Medium = 20,
		Strong = 30,
		Exaggerated = 40,
		Custom = 999
	}

	public enum BEAUTIFY_OUTLINE_MODE {
		Depth,
		Sobel
	}

	public enum BEAUTIFY_TMO {
		Linear = 0,
		ACES = 10
	}

    public enum BEAUTIFY_QUALITY {
        BestQuality = 0,
        BestPerformance = 1,
        Basic = 2
    }

}
