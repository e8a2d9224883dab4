// Items are JSON text that PrivevioBrowserStorageService serialises; a missing key gives null.
export const addLocalStorageItem = (key, value) => localStorage.setItem(key, value);
export const addSessionStorageItem = (key, value) => sessionStorage.setItem(key, value);
export const getLocalStorageItem = key => localStorage.getItem(key);
export const getSessionStorageItem = key => sessionStorage.getItem(key);
export const removeLocalStorageItem = key => localStorage.removeItem(key);
export const removeSessionStorageItem = key => sessionStorage.removeItem(key);
export const clearLocalStorage = () => localStorage.clear();
export const clearSessionStorage = () => sessionStorage.clear();
