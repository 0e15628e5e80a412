// A mermaid model's skin and outfit containers as the scripts look them up: hats Hat1..Hat5, glasses
// Glasses1 (one mesh) and Glasses2..Glasses5 (meshes on two children each), and the hair.
using UnityEngine;
using static Example.Build;

namespace Example
{
    public static class Outfits
    {
        /// <summary>
        /// Makes a "Hats" child holding five meshes, Hat1 to Hat5, and returns its transform so a
        /// controller can keep it as its hat container.
        /// </summary>
        public static Transform Hats(GameObject parent)
        {
            GameObject hats = Obj("Hats", parent);
            // Mesh with false puts a disabled MeshRenderer on each new child, so every hat starts
            // hidden.
            for (int i = 1; i <= 5; i++) hats.Mesh("Hat" + i, false);
            return hats.transform;
        }

        /// <summary>
        /// Glasses1 is one hidden mesh, while Glasses2 to Glasses5 are plain objects whose hidden
        /// meshes sit on two children each, Frame and Lenses.
        /// </summary>
        public static Transform Glasses(GameObject parent)
        {
            GameObject glasses = Obj("Glasses", parent);
            glasses.Mesh("Glasses1", false);
            for (int i = 2; i <= 5; i++)
            {
                GameObject pair = Obj("Glasses" + i, glasses);
                pair.Mesh("Frame", false);
                pair.Mesh("Lenses", false);
            }
            return glasses.transform;
        }

        public static Transform Hair(GameObject parent)
        {
            GameObject hair = Obj("Hair", parent);
            // Unlike the hats and glasses, the hair's renderer stays enabled; its
            // HairTextureHandler gets five materials, Hair1 to Hair5.
            hair.Add<MeshRenderer>();
            hair.Add<HairTextureHandler>(h =>
            {
                h.material1 = Named<Material>("Hair1");
                h.material2 = Named<Material>("Hair2");
                h.material3 = Named<Material>("Hair3");
                h.material4 = Named<Material>("Hair4");
                h.material5 = Named<Material>("Hair5");
            });
            return hair.transform;
        }

        // The skin: a menu model wears its own; on the level's mermaid PlayerTextureHandler picks
        // it by the chosen mermaid.
        public static void Body(GameObject model, string skin = null)
        {
            GameObject body = Obj("Body", model);
            SkinnedMeshRenderer renderer = body.Add<SkinnedMeshRenderer>();
            // A given skin means a menu model: it wears that one material and returns before any
            // PlayerTextureHandler is added, so only a null skin gets one.
            if (skin != null)
            {
                renderer.material = Named<Material>(skin);
                return;
            }
            body.Add<PlayerTextureHandler>(p =>
            {
                p.material1 = Named<Material>("Mermaid1");
                p.material2 = Named<Material>("Mermaid2");
                p.material3 = Named<Material>("Mermaid3");
            });
        }

        public static CuteCatOutfitController CuteCat(GameObject model)
        {
            // All three containers are built first, so the callback in Add can store them on the
            // controller right after it is created.
            Transform hats = Hats(model), glasses = Glasses(model), hair = Hair(model);
            return model.Add<CuteCatOutfitController>(c =>
            {
                c.hatContainer = hats;
                c.glassesContainer = glasses;
                c.hairContainer = hair;
            });
        }
    }
}
