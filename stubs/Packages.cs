// Plain stand-ins for the bought packages that the scripts use: an image effect (Blur), a
// vehicle-physics package (CarControl, CamFreeView, CarExternalInputRandom) and an ad service
// (AdmobInterstitial). They hold only the members that the scripts touch and do nothing.
using UnityEngine;

/// <summary>Image effect: draws nothing.</summary>
public class Blur : MonoBehaviour {
	public float blurSize;
}

/// <summary>Vehicle physics: the car's driving; drives nothing here.</summary>
public class CarControl : MonoBehaviour {
}

/// <summary>Vehicle physics: the free-look driver camera.</summary>
public class CamFreeView : MonoBehaviour {
}

/// <summary>Vehicle physics: the random driver of an enemy car.</summary>
public class CarExternalInputRandom : MonoBehaviour {
	public bool flag_reset;
}

/// <summary>Ad service: shows no ad.</summary>
public class AdmobInterstitial : MonoBehaviour {
}
