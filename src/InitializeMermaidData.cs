/*
 * Builds the default cat list the first time, when UserPrefs.catData is still null. Each of the
 * totalCats cats gets its index as catNo, only cat 0 starts unlocked, and the new list is saved
 * straight away.
 */
using UnityEngine;
using System.Collections.Generic;

public class InitializeMermaidData : MonoBehaviour {

	void Awake () {
        if (UserPrefs.catData == null) {
            InitailizeCats();
        }
    }

    private void InitailizeCats() {
        UserPrefs.catData = new List<Cat>();
        for (int i = 0; i < Variables.totalCats; i++) {
            Cat cat = new Cat();
            cat.catNo = i;
            if (i == 0) {
                cat.catUnlocked = true;
            }
            UserPrefs.catData.Add(cat);
        }
        UserPrefs.Save();
    }
}
